namespace NineteenTouch {
    using System;

    /// <summary>
    /// Score record
    /// </summary>
    public struct ScoreRecord {
        private String _name;
        private Int32 _time;
        private Int32 _turns;

        #region Properties

        /// <summary>
        /// Player name
        /// </summary>
        public String Name {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Score time in seconds
        /// </summary>
        public Int32 Time {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// Score number of turns
        /// </summary>
        public Int32 Turns {
            get { return _turns; }
            set { _turns = value; }
        }
        
        #endregion

        #region Ctor

        /// <summary>
        /// Initializes ScoreRecord from file line
        /// </summary>
        public ScoreRecord(String line) {
            // The line must hold at least three ';'-separated parts, with the second and third
            // being integers. Otherwise Split indexing or Parse throws. "Ann;95;40" gives name
            // Ann, 95 s, 40 turns.
            String[] arr = line.Split(new Char[] { ';' });
            this._name = arr[0];
            this._time = Int32.Parse(arr[1]);
            this._turns = Int32.Parse(arr[2]);
        }

        #endregion

        #region Operators

        /// <summary>
        /// Greater, if the time is less
        /// </summary>
        public static Boolean operator >(ScoreRecord r1, ScoreRecord r2) {
            // A shorter time is the better score. Turns are not compared.
            return r1._time < r2._time;
        }

        /// <summary>
        /// Less, if the time is greater
        /// </summary>
        public static Boolean operator <(ScoreRecord r1, ScoreRecord r2) {
            // Defined as the negation of >, so equal times count as less. With 90 and 90, r1 > r2
            // is false and r1 < r2 is true.
            return !(r1 > r2);
        }

        #endregion

        #region Common

        /// <summary>
        /// Record will be saved to the file.
        /// Format: Name;Time;Turns
        /// </summary>
        public override String ToString() {
            // Writes the same Name;Time;Turns layout that the string constructor reads. A name
            // containing ';' would shift the fields when read back.
            return String.Format("{0};{1};{2}", this.Name, this.Time, this.Turns);
        } 
        #endregion
    }
}
