/*
 * A named, numbered record with a time, a string Guid and an open key-value bag. The indexer reads
 * and writes a Hashtable, so a missing key reads as null and setting an existing key replaces its
 * value. Time and Guid keep their defaults until set.
 */
using System;
using System.Collections;

namespace RenbeTra.ObjectModel.State
{
    public class State
    {
        Hashtable _State=new Hashtable();
        
        public State(string name,int id)
        {
            _Name=name;
            _ID=id;
        }

        #region Properties
        string  _Name;
        DateTime _Time;
        int _ID;
        string _GUID;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public DateTime Time
        {
            get { return _Time; }
            set { _Time = value; }
        }

        public int Id
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Guid
        {
            get { return _GUID; }
            set { _GUID = value; }
        }

        public object this[Object key]
        {
            get { return _State[key]; }
            set { _State[key]=value;}
        }
        #endregion Properties
    }
}
