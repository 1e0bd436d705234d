/*
 * Holds a progress message, an auto-advance flag and a step size that is capped at 100.
 */
namespace OFV6_SP.Models
{
    public class ProgressModel
    {
        public string Message { get; set; }

        public bool AutoIncrement { get; set; }

        private int incrementValue = 1;

        public int IncrementValue
        {
            get { return incrementValue; }
            set
            {
                // For example, 150 is stored as 100, while zero and negative values are stored
                // unchanged.
                if (value > 100)
                {
                    incrementValue = 100;
                }
                else
                {
                    incrementValue = value;
                }
            }
        }
    }
}
