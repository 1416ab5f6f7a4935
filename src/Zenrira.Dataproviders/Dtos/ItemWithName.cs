/*
 * Simple pair of an integer id and a display name.
 */
namespace Zenrira.Dataproviders.Dtos
{
    public class ItemWithName
    {
        public string Name { get; set; }
        public int Id { get; set; }
    }
}
