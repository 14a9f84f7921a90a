/*
 * Represents one throw as a base score and a multiplier. The setters silently reject out-of-range
 * values, and Text and TotalScore are derived from the values that were accepted.
 */
namespace Zaltalor.Api
{
    public class Shot
    {
        private short _score;
        private short _modificator = 1;

        public short Modificator
        {
            get
            {
                return _modificator;
            }
            set
            {
                // Values outside 1–3 are ignored, so the previous multiplier (initially 1) stays.
                if (value > 0 && value < 4)
                {
                    _modificator = value;
                }
            }
        }

        public short Score
        {
            get
            {
                return _score;
            }
            set
            {
                // Setting 21 or -1 leaves the old score unchanged, and 25 is the only accepted
                // value above 20.
                if ((value >= 0 && value < 21) || value == 25)
                {
                    _score = value;
                }
            }
        }

        public string Text
        {
            get
            {
                if (Score == 25)
                {
                    // Only Double is distinguished here, so a triple 25 is still labelled "Bull's
                    // Eye".
                    return Modificator == ShotModificator.Double ? "Double Bull's Eye" : "Bull's Eye";
                }
                else
                {
                    if (Modificator == ShotModificator.Double)
                    {
                        return "Double " + Score;
                    }
                    else if (Modificator == 3)
                    {
                        return "Triple " + Score;
                    }
                    else
                    {
                        return Score.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// E.g. Score 20 with Modificator 3 gives 60.
        /// </summary>
        public int TotalScore => Score * Modificator;

        public Shot()
        {

        }

        /// <summary>
        /// Invalid arguments fall back to the defaults: new Shot(30, 5) yields score 0 and
        /// modificator 1.
        /// </summary>
        public Shot(short score, short modificator)
        {
            Score = score;
            Modificator = modificator;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
