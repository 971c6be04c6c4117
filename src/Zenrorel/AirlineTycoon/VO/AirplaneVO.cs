/*
 * Holds one aircraft's configuration: cost, range, capacity, unlock level, craft times and the
 * parts needed to build it or recovered from it. Part lists arrive as "id,count" strings and are
 * turned into id-to-count dictionaries the first time each dictionary is read, then cached.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zenrorel.AirlineTycoon.VO {
    public class AirplaneVO : IIdentifiableItemVO {
        public string Id { get; set; }
        public string Name { get; set; }
        public IList<int> Cost { get; set; }
        public float Range { get; set; }
        public int UnlockAfterLevel { get; set; }
        public string Prefab { get; set; }
        public int OrbitalTime { get; set; }
        public IList<string> RequiredParts { get; set; }
        private IDictionary<string, int> requiredPartsDictionary;
        /// <summary>
        /// Built once on first read and then reused, so later edits to RequiredParts are not seen.
        /// Each entry is split on the comma, so "wing,3" becomes wing mapped to 3. A repeated id
        /// makes Dictionary.Add throw, a missing or non-numeric count makes the parse throw, and a
        /// null RequiredParts throws on Count.
        /// </summary>
        public IDictionary<string, int> RequiredPartsDictionary {
            get {
                if (requiredPartsDictionary == null) {
                    requiredPartsDictionary = new Dictionary<string, int>();
                    for (int i = RequiredParts.Count, j = 0; j < i; j++) {
                        string part = RequiredParts[j];
                        string[] separatedValues = part.Split(',');
                        requiredPartsDictionary.Add(separatedValues[0], int.Parse(separatedValues[1]));
                    }
                }
                return requiredPartsDictionary;
            }
        }
        public int Capacity { get; set; }
        public IList<string> SalvagedParts { get; set; }
        private IDictionary<string, int> salvagedPartsDictionary;
        /// <summary>
        /// Parses SalvagedParts exactly as RequiredPartsDictionary parses RequiredParts, with its
        /// own separate cache.
        /// </summary>
        public IDictionary<string, int> SalvagedPartsDictionary {
            get {
                if (salvagedPartsDictionary == null) {
                    salvagedPartsDictionary = new Dictionary<string, int>();
                    for (int i = SalvagedParts.Count, j = 0; j < i; j++) {
                        string part = SalvagedParts[j];
                        string[] separatedValues = part.Split(',');
                        salvagedPartsDictionary.Add(separatedValues[0], int.Parse(separatedValues[1]));
                    }
                }
                return salvagedPartsDictionary;
            }
        }
        public IList<int> CRAFTTIMElvl { get; set; }
        public bool Purchasable { get; set; }
    }
}
