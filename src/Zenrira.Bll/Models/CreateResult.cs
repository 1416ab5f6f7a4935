/*
 * Outcome of a save or validation. The constructor sets Errors to an empty list, so Verify can add
 * messages directly.
 */
using Zenrira.Bll.Dto;

namespace Zenrira.Bll.Models
{
    public class CreateResult
    {
        public CreateResult()
        {
            Errors = new List<string>();
            bizonylat = new BizonylatDto();
        }
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public int Id { get; set; }

        public BizonylatDto bizonylat { get; set; }
    }
}
