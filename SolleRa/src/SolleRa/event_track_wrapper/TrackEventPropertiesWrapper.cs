/*
 * Sorts an event's properties into four dictionaries by value type, picked by the AddProperty
 * overload that fits the value. A name may occur once per type, as Dictionary.Add throws
 * ArgumentException on a repeated key.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace SolleRa.event_track_wrapper
{
    public class TrackEventPropertiesWrapper
    {
        //just as a flag
        public bool properties_empty = true;

        public readonly Dictionary<string, string> str_properties = new Dictionary<string, string>();
        public readonly Dictionary<string, Int64> int64_properties = new Dictionary<string, Int64>();
        public readonly Dictionary<string, double> double_prpperties = new Dictionary<string, double>();
        public readonly Dictionary<string, bool> bool_properties = new Dictionary<string, bool>();

        public void AddProperty(string name, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            bool_properties.Add(name, value);
        }

        public void AddProperty(string name, double value)
        {
            double_prpperties.Add(name, value);
        }

        /// <summary>
        /// An int argument lands here, not in the double overload, because long converts implicitly
        /// to double and is the better match.
        /// </summary>
        public void AddProperty(string name, Int64 value)
        {
            int64_properties.Add(name, value);
        }

        public void AddProperty(string name, string value)
        {
            str_properties.Add(name, value);
        }
    }
}
