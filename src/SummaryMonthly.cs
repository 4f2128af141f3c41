/*
 * Typed DataSet subclass that adds no tables, columns or members.
 */
using System.Data;

namespace SolreTor
{
    public class SummaryMonthly : DataSet
    {
    }
}
