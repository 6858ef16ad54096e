/*
 * Serializable record of a collection board's ID, name and in-use flag; IsEqual requires all three
 * to match, comparing names ordinally.
 */
using System;

namespace BeldeVel.HardWare {
    [Serializable]
    public class DALVEVIK_CollectBoard {

        public int ID { get; set; }

        public string Name { get; set; }
        public bool Use { get; set; }
        public bool IsEqual(DALVEVIK_CollectBoard collectBoard) {
            if (this.ID != collectBoard.ID) {
                return false;
            }
            if (!string.Equals(this.Name,collectBoard.Name,StringComparison.Ordinal)) {
                return false;
            }

            if (this.Use != collectBoard.Use) {
                return false;
            }

            return true;
        }
    }
}
