/*
 * Holds one shared, ascending list of twelve zoom percentages from 3 to 300, reached through
 * Instance. The private constructor fills the static list, so it stays null until Instance is
 * first read. Every caller gets the same observable collection, and a change made by one caller is
 * seen by all of them.
 */
using System.Collections.ObjectModel;

namespace HostPreview.ViewModel.Helpers.Preview
{
    public class PercentualZoomStepsHelper
    {
        #region fields

        static ObservableCollection<double> m_percentualZoomSteps;

        private static PercentualZoomStepsHelper m_instance;
        #endregion

        #region constructors

        private PercentualZoomStepsHelper()
        {
            m_percentualZoomSteps = new ObservableCollection<double>
            {
                    3,
                    6.25,
                    12.5,
                    25,
                    33.3,
                    50,
                    75,
                    100,
                    125,
                    150,
                    200,
                    300
            };
        }

        #endregion

        #region properties

        public static PercentualZoomStepsHelper Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new PercentualZoomStepsHelper();
                }
                return m_instance;
            }
        }
        #endregion

        #region public properties

        public ObservableCollection<double> PercentualZoomSteps => m_percentualZoomSteps;
        #endregion
    }
}
