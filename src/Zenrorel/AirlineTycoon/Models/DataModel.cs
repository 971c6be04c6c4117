/*
 * Generic in-memory store of value objects keyed by their string Id, used as the base for the
 * game's models. All reads and writes go through one dictionary. Add inserts or overwrites, while
 * Set only overwrites. Get(id) throws for an unknown id, so callers should check Exists first.
 * Removing a missing id does nothing.
 */
using System;
using System.Collections.Generic;
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Models
{
    public class DataModel<T> where T : IIdentifiableItemVO
    {
        protected IDictionary<string, T> valueObjects;

        public DataModel()
        {
            valueObjects = new Dictionary<string, T>();
        }

        public int Count
        {
            get { return valueObjects.Count; }
        }

        /// <summary>
        /// Builds a new list on each call, so changing the list leaves the model unaffected.
        /// </summary>
        public IList<T> Get()
        {
            IList<T> list = new List<T>(this.valueObjects.Values);
            return list;
        }

        public T Get(string id)
        {
            if (valueObjects.ContainsKey(id))
            {
                return valueObjects[id];
            }
            throw new Exception("Unable to retrieve the object in model");
        }

        /// <summary>
        /// Throws if the id is not stored yet; Add is the method that inserts.
        /// </summary>
        public void Set(T vo)
        {
            if (valueObjects.ContainsKey(vo.Id))
            {
                valueObjects[vo.Id] = vo;
            }
            else
            {
                throw new Exception("Unable to set the object in model");
            }
        }

        public void Add(T vo)
        {
            if (valueObjects.ContainsKey(vo.Id))
            {
                valueObjects[vo.Id] = vo;
            }
            else
            {
                valueObjects.Add(vo.Id, vo);
            }
        }

        public bool Exists(string id)
        {
            return valueObjects.ContainsKey(id);
        }

        public void Remove(string id)
        {
            this.valueObjects.Remove(id);
        }

        public void Remove(T vo)
        {
            this.valueObjects.Remove(vo.Id);
        }

        public void Clear()
        {
            this.valueObjects.Clear();
        }
    }
}
