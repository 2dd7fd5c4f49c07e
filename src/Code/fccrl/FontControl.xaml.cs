/*
 * A WPF user control that drives the formatting of a RichTextBox passed in by the caller. The
 * constructor stores the box, fills the size list with 8 to 28 and the font list with installed
 * family names, then applies a default family and size. Handlers then push each choice to the box.
 * Family, size, weight, style and text colour are set on the control as a whole. Underline is
 * applied to all existing text through a select-all, and its state is recorded in isUnderscore.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Drawing.Text;

namespace Solredex.CC.FontCompleteContorl
{
    /// <summary>
    /// FontControl.xaml 的交互逻辑
    /// </summary>
    public partial class FontControl : UserControl
    {
        /// <summary>
        ///RichTXTBOX对象
        /// </summary>
        private RichTextBox m_richTextBox;

        /// <summary>
        ///文字是否有下划线
        /// </summary>
        public bool isUnderscore = false;

        public FontControl(RichTextBox richTextBox)
        {
            InitializeComponent();
            m_richTextBox = richTextBox;
            // The field is assigned before BindFont runs because BindFont writes the default font
            // into m_richTextBox.
            BindFont();
          
        }
        /// <summary>
        /// 绑定字体类型和字体大小
        /// </summary>
        private void BindFont()
        {
       
            #region 控制字号

            // Adds 21 boxed int items, from 8 to 28 inclusive.
            for (int i = 8; i <= 28; i++)
            {
                cbox_FontSize.Items.Add(i);
            }
            // Index 2 holds 10, so the default size is 10pt.
            cbox_FontSize.SelectedIndex = 2;

            #endregion

            #region 控制字体类型

            InstalledFontCollection fonts = new InstalledFontCollection();
            foreach (System.Drawing.FontFamily font in fonts.Families)
            {
                cbox_FontList.Items.Add(font.Name);
            }
            cbox_FontList.Text = "宋体";

            #endregion

            #region 设置默认字体

            // Uses the family name set on the font list's Text just above.
            m_richTextBox.FontFamily = new FontFamily(cbox_FontList.Text);
            FontSizeConverter fsc = new FontSizeConverter();
            // The "pt" suffix makes FontSizeConverter turn points into device-independent pixels
            // at 96/72 per point, so 10pt becomes about 13.33.
            m_richTextBox.FontSize = Convert.ToDouble(fsc.ConvertFromString(cbox_FontSize.SelectedItem.ToString() + "pt"));
            #endregion
        }

        #region 事件
        /// <summary>
        /// 字体类型改变
        /// </summary>
        private void cbox_FontList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_richTextBox.FontFamily = new FontFamily(cbox_FontList.SelectedItem.ToString());
        }
         /// <summary>
        /// 字体大小改变
        /// </summary>
        private void cbox_FontSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Size is applied only when the box text is non-empty, and is converted the same way
            // as in BindFont.
            if (cbox_FontSize.Text != "")
            {
                FontSizeConverter fsc = new FontSizeConverter();
                m_richTextBox.FontSize = Convert.ToDouble(fsc.ConvertFromString(cbox_FontSize.SelectedItem.ToString() + "pt"));
            }
        }
        /// <summary>
        ///  粗体
        /// </summary>
        private void bnt_Bold_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate (null) state counts as unchecked.
            if (bnt_Bold.IsChecked == true)
                m_richTextBox.FontWeight = FontWeights.Bold;
            else
                m_richTextBox.FontWeight = FontWeights.Normal;
        }
        /// <summary>
        /// 斜体
        /// </summary>
        private void bnt_Tilt_Click(object sender, RoutedEventArgs e)
        {
            if (bnt_Tilt.IsChecked == true)
                m_richTextBox.FontStyle = FontStyles.Italic;
            else
                m_richTextBox.FontStyle = FontStyles.Normal;

        }
        /// <summary>
        /// 下划线
        /// </summary>
        private void bnt_Underscore_Click(object sender, RoutedEventArgs e)
        {
            if (bnt_Underscore.IsChecked == true)
            {
                // Underline is a decoration on inline text rather than a control property, so the
                // whole document is selected before it is applied.
                m_richTextBox.SelectAll();
                m_richTextBox.Selection.ApplyPropertyValue(Inline.TextDecorationsProperty, TextDecorations.Underline);
                isUnderscore = true;
            }
            else
            {
                m_richTextBox.SelectAll();
                // A null value clears the decoration from the selected text.
                m_richTextBox.Selection.ApplyPropertyValue(Inline.TextDecorationsProperty, null);
                isUnderscore = false;
            }

        }
        /// <summary>
        /// 颜色选择
        /// </summary>
        private void bnt_Color_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color> e)
        {
            Color co = ColorPicker_Color.SelectedColor;
            // Copying all four ARGB channels keeps the picked alpha.
            m_richTextBox.Foreground = new SolidColorBrush(Color.FromArgb(co.A, co.R, co.G, co.B));

        }

        #endregion
    }


}
