// Stand-in for the Extended WPF Toolkit (Xceed.Wpf.Toolkit), which no package registry here
// serves: only the ButtonSpinner that SeismoTank's Tools dialog uses.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public enum SpinDirection
    {
        Increase,
        Decrease
    }

    public class SpinEventArgs : EventArgs
    {
        public SpinEventArgs(SpinDirection direction)
        {
            Direction = direction;
        }

        public SpinDirection Direction { get; private set; }
    }

    /// <summary>
    /// Shows its content beside an up and a down button; each button raises Spin.
    /// </summary>
    public class ButtonSpinner : ContentControl
    {
        /// <summary>
        /// Only the two buttons raise Spin here; the toolkit's ButtonSpinner also spins on the Up
        /// and Down keys and the mouse wheel.
        /// </summary>
        public event EventHandler<SpinEventArgs> Spin;

        public ButtonSpinner()
        {
            var panel = new FrameworkElementFactory(typeof(DockPanel));
            var buttons = new FrameworkElementFactory(typeof(StackPanel));
            buttons.SetValue(DockPanel.DockProperty, Dock.Right);
            buttons.AppendChild(SpinButton("\u25B2", SpinDirection.Increase));
            buttons.AppendChild(SpinButton("\u25BC", SpinDirection.Decrease));
            panel.AppendChild(buttons);
            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            content.SetValue(MarginProperty, new Thickness(4, 0, 4, 0));
            panel.AppendChild(content);
            Template = new ControlTemplate(typeof(ButtonSpinner)) { VisualTree = panel };
        }

        private FrameworkElementFactory SpinButton(string text, SpinDirection direction)
        {
            var button = new FrameworkElementFactory(typeof(Button));
            button.SetValue(ContentProperty, text);
            button.SetValue(FontSizeProperty, 8.0);
            button.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((s, e) =>
            {
                if (Spin != null)
                    Spin(this, new SpinEventArgs(direction));
            }));
            return button;
        }
    }
}
