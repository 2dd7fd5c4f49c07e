/*
 * Tests FontControl by driving its named parts with FindName as a user would, then reading the
 * RichTextBox it formats. RunSta runs each test on a fresh STA thread. There it builds a
 * RichTextBox holding one run of text and a new FontControl for it. Any failure is rethrown on the
 * test thread. Toggle buttons go through Click, which sets IsChecked before raising Click.
 * Underline is checked across the whole document's text rather than on the box's own properties.
 */
using System;
using System.Drawing.Text;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using Solredex.CC.FontCompleteContorl;
using Xceed.Wpf.Toolkit;
using Xunit;

namespace fccrl.Tests
{
    /// <summary>
    /// FontControl 各项功能的测试
    /// </summary>
    public class FontControlTests
    {
        [Fact]
        public void NewControlListsFontsAndSizesAndSetsDefaultFont()
        {
            RunSta((box, control) =>
            {
                ComboBox sizes = (ComboBox)control.FindName("cbox_FontSize");
                Assert.Equal(new InstalledFontCollection().Families.Length, ((ComboBox)control.FindName("cbox_FontList")).Items.Count);
                // Range(8, 21) is 8 through 28 inclusive, so the list must hold exactly those
                // sizes, in order, as ints.
                Assert.Equal(Enumerable.Range(8, 21), sizes.Items.Cast<int>());
                Assert.Equal(10, (int)sizes.SelectedItem);
                Assert.Equal("宋体", box.FontFamily.Source);
                // Sizes are points but the box stores device-independent pixels at 96 per inch: 10
                // pt is 10*96/72 ≈ 13.333333, compared to 6 decimal places.
                Assert.Equal(10 * 96 / 72.0, box.FontSize, 6);
            });
        }

        [Fact]
        public void PickingAFontGivesTheBoxThatFont()
        {
            RunSta((box, control) =>
            {
                ComboBox fonts = (ComboBox)control.FindName("cbox_FontList");
                // Choosing an index other than the current one forces a real selection change;
                // index 1 needs at least two installed fonts.
                fonts.SelectedIndex = fonts.SelectedIndex == 0 ? 1 : 0;
                Assert.Equal((string)fonts.SelectedItem, box.FontFamily.Source);
            });
        }

        [Fact]
        public void PickingASizeGivesTheBoxThatSizeInPixels()
        {
            RunSta((box, control) =>
            {
                ((ComboBox)control.FindName("cbox_FontSize")).SelectedItem = 12;
                Assert.Equal(12 * 96 / 72.0, box.FontSize, 6);
            });
        }

        [Fact]
        public void BoldTurnsOnAndOff()
        {
            RunSta((box, control) =>
            {
                Click(control, "bnt_Bold", true);
                // OpenType weight 700 is Bold and 400 is Normal.
                Assert.Equal(700, box.FontWeight.ToOpenTypeWeight());
                Click(control, "bnt_Bold", false);
                Assert.Equal(400, box.FontWeight.ToOpenTypeWeight());
            });
        }

        [Fact]
        public void ItalicTurnsOnAndOff()
        {
            RunSta((box, control) =>
            {
                Click(control, "bnt_Tilt", true);
                Assert.Equal(FontStyles.Italic, box.FontStyle);
                Click(control, "bnt_Tilt", false);
                Assert.Equal(FontStyles.Normal, box.FontStyle);
            });
        }

        [Fact]
        public void UnderlineTurnsOnAndOffForAllText()
        {
            RunSta((box, control) =>
            {
                TextRange text = new TextRange(box.Document.ContentStart, box.Document.ContentEnd);
                Click(control, "bnt_Underscore", true);
                // Single demands exactly one decoration over all the text, so applying underline
                // twice would fail here.
                TextDecoration line = Assert.Single((TextDecorationCollection)text.GetPropertyValue(Inline.TextDecorationsProperty));
                Assert.Equal(TextDecorationLocation.Underline, line.Location);
                // The control's own flag must follow the button as well as the text.
                Assert.True(control.isUnderscore);
                Click(control, "bnt_Underscore", false);
                Assert.Empty((TextDecorationCollection)text.GetPropertyValue(Inline.TextDecorationsProperty));
                Assert.False(control.isUnderscore);
            });
        }

        [Fact]
        public void PickingAColourSetsTheForeground()
        {
            RunSta((box, control) =>
            {
                ((ColorPicker)control.FindName("ColorPicker_Color")).SelectedColor = Colors.Red;
                // The cast assumes the control sets a SolidColorBrush; any other brush type makes
                // it throw.
                Assert.Equal(Colors.Red, ((SolidColorBrush)box.Foreground).Color);
            });
        }

        /// <summary>
        /// 像用户点击一样：先切换 IsChecked，再引发 Click
        /// </summary>
        private static void Click(FontControl control, string name, bool isChecked)
        {
            ToggleButton button = (ToggleButton)control.FindName(name);
            // Setting IsChecked directly and then raising ClickEvent skips the button's own
            // toggling, so the handler sees exactly the state given.
            button.IsChecked = isChecked;
            button.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
        }

        /// <summary>
        /// WPF 需要 STA 线程：在新的 STA 线程上用有文字的 RichTextBox 建 FontControl，运行 body，并抛出其中的异常
        /// </summary>
        private static void RunSta(Action<RichTextBox, FontControl> body)
        {
            Exception error = null;
            // error is written only on the worker thread and read only after Join returns.
            Thread thread = new Thread(() =>
            {
                try
                {
                    // The text gives the control's formatting something to apply to.
                    RichTextBox box = new RichTextBox(new FlowDocument(new Paragraph(new Run("文字"))));
                    body(box, new FontControl(box));
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                // Rethrowing through ExceptionDispatchInfo keeps the worker's stack trace, so the
                // report points at the failing assertion.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }
    }
}
