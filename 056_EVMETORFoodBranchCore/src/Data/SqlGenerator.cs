/*
 * Base for the SQL builders: it gives subclasses a StringBuilder to fill, and ToString returns its
 * current text.
 */
using System.Text;

namespace EVMETOR.Food.Branch.Core.Data
{
    public abstract class SqlGenerator
    {
        protected StringBuilder _sql = null;

        protected SqlGenerator()
        {
            _sql = new StringBuilder();
        }

        public override string ToString()
        {
            return _sql.ToString();
        }
    }
}
