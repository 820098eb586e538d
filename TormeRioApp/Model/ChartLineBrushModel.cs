/*
 * Pairs a series line colour with the brush drawn for it and a checked flag, and rebuilds the
 * brush whenever the colour is set.
 */
using System.ComponentModel;
using System.Windows.Media;

namespace TormeRio.App.Model
{
    public class ChartLineBrushModel : INotifyPropertyChanged
    {
        private Brush lineStroke;

        public Brush LineStroke
        {
            get { return lineStroke; }
            set { lineStroke = value; OnPropertyChanged("LineStroke"); }
        }

        private bool _ischecked;

        public bool Ischecked
        {
            get { return _ischecked; }
            set { _ischecked = value; OnPropertyChanged("Ischecked"); }
        }

        private Color lineColor;

        public Color LineColor
        {
            get
            {
                return lineColor;
            }
            set
            {
                lineColor = value;
                // The colour's text form is parsed back into a brush and assigned through
                // LineStroke, so a LineStroke change is raised before the LineColor one.
                var brushConverter = new BrushConverter();
                LineStroke = (Brush)brushConverter.ConvertFromString(value.ToString());
                OnPropertyChanged("LineColor");
            }
        }

        /// <summary>
        /// Fields are set directly, apart from Ischecked, which goes through its setter and starts
        /// as true.
        /// </summary>
        public ChartLineBrushModel(Color channelColor)
        {
            lineColor = channelColor;
            Ischecked = true;
            lineStroke=new SolidColorBrush(channelColor);
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
