using System.Collections.Generic;

namespace WindowsFormsApplication1.SNetwork
{
    /// <summary>
    /// Out and In are not filled by the constructor. Everything comes from the SimpleArea(V)
    /// constructor.
    /// </summary>
    public class Area : SimpleArea
    {
        //body z ktorych sa sklada simple area - zoznam sa pouziva na kontrolu
        public List<SPoint> Out;

        //'ostrovcekove' zoznamy, pri postupnosti AB1CD1A1B je aj druhy zoznam uzatvorenou cestou okolo sensoru v dieru
        // a body z ktorych je zostaveny zoznam In mozu patrit zaroven do zoznamu Out
        public List<List<SPoint>> In;

        public Area(List<SPoint> V)
            : base(V)
        {
        }
    }
}
