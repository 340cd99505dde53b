/*
 * Stores several values per key. Add appends to the key's list and creates the list on first use;
 * the Dictionary property exposes the underlying SerializableDictionary.
 */
using System;
using System.Collections.Generic;

namespace UnrealDebugger {
	[Serializable]
	public class MultiMap<Key, Value> {
		public SerializableDictionary<Key, List<Value>> Dictionary {
			get { return this._dictionary; }
			set { this._dictionary = value; }
		}

		public void Add(Key key, Value value) {
			List<Value> values;
			if (this._dictionary.TryGetValue(key, out values)) {
				values.Add(value);
			} else {
				values = new List<Value>();
				values.Add(value);
				this._dictionary[key] = values;
			}
		}

		public IEnumerable<Key> Keys {
			get { return this._dictionary.Keys; }
		}

		private SerializableDictionary<Key, List<Value>> _dictionary = new SerializableDictionary<Key, List<Value>>();

		/// <summary>
		/// Reading a missing key returns a new empty list that is not stored, so adding to it
		/// leaves the map unchanged.
		/// </summary>
		public List<Value> this[Key key] {
			get {
				List<Value> result;
				return this._dictionary.TryGetValue(key, out result) ? result : new List<Value>();
			}
		}
	}
}
