/*
 * Pairs a name with a rank and a settable score. Ordering uses rank alone, highest first, while
 * equality and hashing use only the name.
 */
using System;

namespace SortableModels
{
    internal class NamedRank : IComparable
    {
        private string name; int rank; int score;

        internal NamedRank(string name, int rank)
        {
            this.name = name;
            this.rank = rank;
        }
        internal string Name => name;
        internal int Rank
        {
            get => rank;
            set => rank = value;
        }
        internal int Score
        {
            get => score;
            set => score = value;
        }
        /// <summary>
        /// Higher rank sorts earlier: a larger rank on the other item returns 1, equal ranks return
        /// 0, and score plays no part.
        /// </summary>
        public int CompareTo(object obj)
        {
            NamedRank other = (NamedRank)obj;
            if (other.Rank == Rank) return 0;
            if (other.Rank > Rank) return 1;
            return -1;
        }
        public override bool Equals(object obj)
        {
            NamedRank other = (NamedRank)obj;
            return Name.Equals(other.Name);
        }
        public override int GetHashCode() => name.GetHashCode();
    }
}
