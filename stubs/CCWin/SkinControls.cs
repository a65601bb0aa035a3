// Stand-in for the CCWin skin-control library, which can't be had here: each control is the
// Windows Forms control it dresses, holding the skin settings the designer gives it.
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinClass
{
    public enum ControlState { Normal }

    public enum RoundStyle { All }
}

namespace CCWin.SkinControl
{
    public enum DrawStyle { Img }

    public class SkinButton : Button
    {
        public ControlState ControlState { get; set; }
        public DrawStyle DrawType { get; set; }
        public Image DownBack { get; set; }
        public Image MouseBack { get; set; }
        public Image NormlBack { get; set; }
    }

    public class SkinWaterTextBox : TextBox
    {
        public Color WaterColor { get; set; }
        public string WaterText { get; set; }
    }

    public class SkinGroupBox : GroupBox
    {
        public Color BorderColor { get; set; }
        public Color RectBackColor { get; set; }
        public Color TitleBorderColor { get; set; }
        public Color TitleRectBackColor { get; set; }
        public RoundStyle RoundStyle { get; set; }
        public RoundStyle TitleRoundStyle { get; set; }
    }

    public class SkinProgressBar : ProgressBar
    {
        public SkinProgressBar()
        {
            // The skin paints the bar itself, so it takes the designer's transparent back color.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public Image Back { get; set; }
        public Image BarBack { get; set; }
        public RoundStyle BarRadiusStyle { get; set; }
        public RoundStyle RadiusStyle { get; set; }
    }
}
