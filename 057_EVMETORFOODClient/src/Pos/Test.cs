/*
 * Declares an empty public class with no fields, methods or behaviour.
 */
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Pos
{
    public class Test
    {

    }
}
