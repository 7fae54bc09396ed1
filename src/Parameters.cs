using System;

namespace WindowsFormsApplication1
{
    class Parameters
    {
        #region Rozmery

        public static double width = 1; //sirka okrosku
        /// <summary>
        /// For a width of 1 this is about 0.577.
        /// </summary>
        public static double height = 1 / Math.Sqrt(3); //vyska okrosku

        #endregion


	
        #region Chovanie programu

        //zoom pri zobrazovani 
        public static int scaleFactor = 1;

        #endregion

        #region Pocitanie
        #region NASHUSTANIE
        public static int RowHeight = 40;//Parameters.RowHeight
        public static bool RowHeightChanged = true;
        /// <summary>
        /// Distance under which two points count as equal; it also decides area and event matching.
        /// </summary>
        public static double pointDeviation = 0.0015; //odchylka pri ktorej pokladam dva body za rovnake. //je 0.0001 kedy to asi funguje
        /// <summary>
        /// Equals 1/sqrt(3); the click handler multiplies it by RowHeight to get the column
        /// spacing.
        /// </summary>
        public static double myconst = 1 / (Math.Sqrt(3));//Parameters.myconst
        #endregion
        #region angles
        public static double stepangle = 1; //o kolko sa bude hodinova rucicka pootacat pri udelavani konfiguracie
        /// <summary>
        /// Angle tolerance under which two angles count as equal.
        /// </summary>
        public static double angleDeviation = 0.002; //odchylka pri ktorej pokladam dva uhly za rovnake 
        #endregion

        public static bool vypis = false;

        public static bool eventSerach = false; //bude li program vypisovat eventy v danom kroku

        public static bool stepsEv = false; //budu li vypisan vypisovat zmeny v konfiguraciach a eventoch v danej konfiguracii

        #region cesta k suborom (hlavne k SNetwork)
        /// <summary>
        /// Resolved from the current directory two levels up, so it depends on where the program is
        /// started from.
        /// </summary>
        public static string path = System.IO.Path.Combine(System.Environment.CurrentDirectory, @"..\..\SensorNetwork\SNetwork.xml");
        public static string path2 = System.Windows.Forms.Application.StartupPath + @"\SNetwork.xml";
        #endregion
      
        public static double ConfEpsilon = 0.1;
        public static int iterations = 5;



        public static int angleOfPseudoStep = 5;
        public static double angleEpsilonInConf = 8;

        public static int countOfRot = 2;

        #endregion






    }
}
