/*
 * Builds a window whose DockPanel places a FontControl, bound at construction to a RichTextBox,
 * above that box, then runs a WPF application showing it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Solredex.CC.FontCompleteContorl;

namespace FontControlDemo
{
    /// <summary>
    /// 示例：把 FontControl 放在 RichTextBox 上方
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            RichTextBox richTextBox = new RichTextBox();
            FontControl fontControl = new FontControl(richTextBox);
            DockPanel.SetDock(fontControl, Dock.Top);
            DockPanel panel = new DockPanel();
            panel.Children.Add(fontControl);
            // Added last, so the DockPanel's default last-child fill gives the box all space below
            // the control.
            panel.Children.Add(richTextBox);
            new Application().Run(new Window { Title = "FontControl", Content = panel });
        }
    }
}
