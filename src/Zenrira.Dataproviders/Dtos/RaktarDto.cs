/*
 * Holds a raktar id, name and active flag, mapped both ways to t_raktar.
 */
namespace Zenrira.Dataproviders.Dtos
{
    public class RaktarDto
    {
        public int Raktar_Id { get; set; }
        public string Raktar_Nev { get; set; }
        public bool Aktiv { get; set; }
    }
}
