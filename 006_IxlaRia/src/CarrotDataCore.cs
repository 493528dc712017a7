/*
 * Registry of ICarrotDatabase instances that databases add and remove themselves from, with
 * lookups by database key. Lookups scan in insertion order, so when keys are duplicated the first
 * one added wins.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("Carrot/Database/Carrot Data Core")]
public class CarrotDataCore : SingletonMonoBehaviour<CarrotDataCore> {

	// Known databases accessable from the index
	private List<ICarrotDatabase> DataCore = new List<ICarrotDatabase>();
	
	public void Add(ICarrotDatabase database) {
		DataCore.Add(database);
	}

	public void Remove(ICarrotDatabase database) {
		DataCore.Remove(database);
	}

	public T Find<T>(string key) {
		// Matches on both key and type, so a database with the right key but another type is
		// skipped. No match gives null and a warning.
		T database = (T)((object)DataCore.Find((ICarrotDatabase searchDatabase) => { return (searchDatabase.Key == key) && searchDatabase is T; }));
		if (database == null) {
			Debug.LogWarning("CarrotDataCore: Could not find database " + key + ".");
		}

		return database;
	}

	public ICarrotDatabase Find(string key) {
		return Find<ICarrotDatabase>(key);
	}

	public List<ICarrotDatabaseElement> FindRecords(string databaseKey, string recordKey) {
		var database = DataCore.Find((ICarrotDatabase searchDatabase) => {
			return searchDatabase.Key == databaseKey;
		});

		// Unlike Find, a missing database here gives an empty list and no warning, and the
		// database type is not checked.
		if (database == null) {
			return new List<ICarrotDatabaseElement>();
		}

		return database.Find(recordKey);
	}

	public List<ICarrotDatabaseElement> FindRecords(string databaseKey, string recordKey, string secondaryKey) {
		var database = DataCore.Find((ICarrotDatabase searchDatabase) => {
			return searchDatabase.Key == databaseKey;
		});

		if (database == null) {
			return new List<ICarrotDatabaseElement>();
		}

		return database.Find(recordKey, secondaryKey);
	}
}
