/*
 * Holds chart axis high, low and range values in a ChartAxisModel that is filled from an
 * IChartAxis at construction and exposed for binding.
 */
using TormeRio.App.Model;
using TormeRio.App.Print.Chart;
using TormeRio.Common.Common;
using System;

namespace TormeRio.App.ViewModel
{
    public class ChartAxisViewModel : ViewModelBase
    {
        public ChartAxisViewModel(IChartAxis axis)
        {
            // With a null axis source, the model keeps its default values.
            if (axis != null)
            {
                axisModel.High = axis.LoadHighValue();
                axisModel.Low = axis.LoadLowValue();
                axisModel.Range = axis.LoadRangeValue();                
            }
        }

        ChartAxisModel axisModel = new ChartAxisModel();
        public ChartAxisModel ChartAxisDataModel
        {
            get
            {
                return axisModel;
            }
            set
            {
                axisModel = value;
                // A change is raised only when the whole model is replaced, not when its fields
                // change.
                OnPropertyChanged("ChartAxisDataModel");
            }
        }

    }
}
