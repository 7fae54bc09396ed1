/*
 * Starts the Windows Forms application by creating the main form, then the shared Cloud, and
 * running the message loop on that form. A private test routine builds small point lists and
 * passes them to list-comparison helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApplication1.SNetwork;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.Others;

namespace WindowsFormsApplication1
{
    static class Program
    {
        public static Form1 myForm;
        public static Cloud cloud;
        /// <summary>
        /// Hlavny bod aplikacie.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            myForm = new Form1();
            // Cloud must be built after myForm, because its draw field reads Program.myForm.panel1
            // while the object is being constructed.
            cloud = new Cloud();
            Application.Run(myForm);
        }

        private static void test()
        {
            List<MyPoint> l1 = new List<MyPoint>()
            {
                new MyPoint(1, 1),
                new MyPoint(2, 1),
                new MyPoint(3, 1),
                new MyPoint(4, 1),
                new MyPoint(5, 1),
                new MyPoint(6, 1)
            };

            // l2 holds the same points as l1 in reverse order, and l3 holds three of them out of
            // order, so the helpers get reversed and partial cycles.
            List<MyPoint> l2 = new List<MyPoint>()
            {
                new MyPoint(6, 1),
                new MyPoint(5, 1),
                new MyPoint(4, 1),
                new MyPoint(3, 1),
                new MyPoint(2, 1),
                new MyPoint(1, 1)
            };

            List<MyPoint> l3 = new List<MyPoint>()
            {
                new MyPoint(4, 1),
                new MyPoint(2, 1),
                new MyPoint(1, 1)
            };

            int pokus = l2.Count(i => i.Equals(l1.First()));

            int index = l2.IndexOf(new MyPoint(1, 1), 0);

            MyList<MyPoint>.SameLists(l1, l2);
            MyList<MyPoint>.SubCycle(l3, l1);

        }
    }
}
