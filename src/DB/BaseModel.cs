/*
 * Wraps the database in generic lookups. The constructor loads a TextAsset from Resources and
 * hands its text to a new DatabasesAccessor. The queries then read DatabasesAccessor.Instance
 * rather than the object built here.
 */
using System;
using System.Collections.Generic;
using GromDatabase;
using UnityEngine;

namespace DB
{
    public class  SqlRowCount
    {
        public int Count
        {
            get;
            set;
        }
    }
    public class ObjectDoesNotExistException: Exception
    {
        public ObjectDoesNotExistException(){}
    }
    /// <summary>
    /// Queries over the tables of the database file loaded from Resources.
    /// </summary>
    public class BaseModel
    {
        public BaseModel(string databaseResource = "Database")
        {
            new DatabasesAccessor(Resources.Load<TextAsset>(databaseResource).text);
        }

        public List<T> QueryAll<T>() where T : IDbItem
        {
            // Copies the schema's items into a new list, so callers can add to it or remove from
            // it without changing the schema.
            return new List<T>(DatabasesAccessor.Instance.GetSchema<T>());
        }

        public T Get<T>(Predicate<T> predicate) where T : IDbItem
        {
            return DatabasesAccessor.Instance.GetSchema<T>().Find(predicate);
        }

        public T GetById<T>(int id) where T : IDbItem
        {
            // Matches on the id property that the IDbItem constraint supplies.
            return Get<T>(item => item.id == id);
        }
    }
}
