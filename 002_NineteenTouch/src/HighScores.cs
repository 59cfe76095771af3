namespace NineteenTouch {
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// The five best score records, best first
    /// </summary>
    public class HighScores : IEnumerable<ScoreRecord> {
        /// <summary>
        /// frmHighScores has one label a rank, five in all.
        /// </summary>
        private const Int32 MaxCount = 5;

        private readonly List<ScoreRecord> _records = new List<ScoreRecord>();

        #region Properties

        public Int32 Count {
            get { return _records.Count; }
        }

        #endregion

        #region Common

        /// <summary>
        /// True while fewer than five are held, or when the record beats the last one.
        /// </summary>
        public Boolean ShouldBeIncluded(ScoreRecord record) {
            return _records.Count < MaxCount || record > _records[_records.Count - 1];
        }

        /// <summary>
        /// Puts the record before the first one it beats, so equal times keep their order, and
        /// drops any past the fifth.
        /// </summary>
        public void Add(ScoreRecord record) {
            Int32 index = 0;
            while (index < _records.Count && !(record > _records[index]))
                index++;
            _records.Insert(index, record);
            if (_records.Count > MaxCount)
                _records.RemoveRange(MaxCount, _records.Count - MaxCount);
        }

        public void Clear() {
            _records.Clear();
        }

        /// <summary>
        /// Reads one record a line. A missing file leaves the list empty.
        /// </summary>
        public void Load(String path) {
            _records.Clear();
            if (!File.Exists(path))
                return;
            foreach (String line in File.ReadAllLines(path))
                this.Add(new ScoreRecord(line));
        }

        /// <summary>
        /// Writes one record a line, in ScoreRecord's Name;Time;Turns form.
        /// </summary>
        public void Save(String path) {
            List<String> lines = new List<String>();
            foreach (ScoreRecord record in _records)
                lines.Add(record.ToString());
            File.WriteAllLines(path, lines.ToArray());
        }

        public IEnumerator<ScoreRecord> GetEnumerator() {
            return _records.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return _records.GetEnumerator();
        }

        #endregion
    }
}
