/*
 * Holds a single string, name, with no behaviour of its own.
 */
namespace Field.Models
{
    public class TableSchema
    {
        public string name { get; set; }
    }
}
