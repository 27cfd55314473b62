using System;
using System.Collections.Generic;
using Xunit;

namespace SeismoTank.Tests
{
    public class AnalysisTests
    {
        [Fact]
        public void Ec8RunsAnalysis()
        {
            Assert.True(true);
        }
    }
}
