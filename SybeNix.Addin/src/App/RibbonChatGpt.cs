/*
 * Persists and compares ribbon settings carried by event payloads, one wrapper class per ribbon,
 * each holding a single TagData taken from its matching event type. A wrapper is built from an
 * incoming event with FromEvent or restored from disk with FromFile, and SaveToFile writes it back
 * as JSON. Files use the wrapper's own shape, an object with a Data property, so FromFile only
 * reads files that SaveToFile of the same class produced or that match that layout. Equality
 * between two wrappers is decided by comparing the JSON text of their Data. The == and !=
 * operators route through that comparison.
 */
using Newtonsoft.Json;
using System.IO;
using SybeNix.Event.Events;

namespace SybeNix.Addin.App
{
    /// <summary>
    /// Holds the settings from EventRibbonChatGpt; the six classes below repeat this pattern for
    /// other event types.
    /// </summary>
    internal class RibbonChatGpt
    {
        /// <summary>
        /// The payload that is saved and compared; it is left unset until FromEvent or
        /// deserialization assigns it.
        /// </summary>
        public EventRibbonChatGpt.TagData Data;

        /// <summary>
        /// Reads the whole file as text and deserializes it; missing files or malformed JSON
        /// surface as exceptions from File or Json.NET.
        /// </summary>
        internal static RibbonChatGpt FromFile(string strFile)
        {
            return JsonConvert.DeserializeObject<RibbonChatGpt>(File.ReadAllText(strFile));
        }

        /// <summary>
        /// Assigns the event's Data to a new wrapper without transforming it.
        /// </summary>
        internal static RibbonChatGpt FromEvent(EventRibbonChatGpt evt)
        {
            return new RibbonChatGpt { Data = evt.Data };
        }

        /// <summary>
        /// Serializes the wrapper itself, so the file contains {"Data": ...} rather than the bare
        /// payload, matching what FromFile expects.
        /// </summary>
        internal void SaveToFile(string strFile)
        {
            File.WriteAllText(strFile, JsonConvert.SerializeObject(this));
        }

        /// <summary>
        /// object.Equals(a, b) handles the null cases first: two nulls give true, one null gives
        /// false, and only otherwise is the overridden Equals below called.
        /// </summary>
        public static bool operator ==(RibbonChatGpt rec1, RibbonChatGpt rec2)
        {
            return Equals(rec1, rec2);
        }

        public static bool operator !=(RibbonChatGpt rec1, RibbonChatGpt rec2)
        {
            return !Equals(rec1, rec2);
        }

        /// <summary>
        /// Equality is by value, not by reference, so a freshly loaded file can be compared with a
        /// wrapper built from an event to detect a change.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            // An exact type match is required, so an instance of a derived class never equals a
            // base instance even with identical Data.
            if (GetType() != obj.GetType())
            {
                return false;
            }

            var ins2 = obj as RibbonChatGpt;

            // Compares serialized text, so equality follows Json.NET's output: same values in the
            // same member order match, and two null Data both serialize to "null" and count as
            // equal. Both sides are serialized on every call.
            return JsonConvert.SerializeObject(Data) == JsonConvert.SerializeObject(ins2.Data);
        }
    }

    /// <summary>
    /// Same persistence and comparison scheme as above, for EventRibbonMore data.
    /// </summary>
    internal class RibbonMore
    {
        public EventRibbonMore.TagData Data;

        internal static RibbonMore FromFile(string strFile)
        {
            return JsonConvert.DeserializeObject<RibbonMore>(File.ReadAllText(strFile));
        }

        /// <summary>
        /// Assigns the event's Data to a new wrapper without transforming it.
        /// </summary>
        internal static RibbonMore FromEvent(EventRibbonMore evt)
        {
            return new RibbonMore { Data = evt.Data };
        }

        internal void SaveToFile(string strFile)
        {
            File.WriteAllText(strFile, JsonConvert.SerializeObject(this));
        }

        public static bool operator ==(RibbonMore rec1, RibbonMore rec2)
        {
            return Equals(rec1, rec2);
        }

        public static bool operator !=(RibbonMore rec1, RibbonMore rec2)
        {
            return !Equals(rec1, rec2);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (GetType() != obj.GetType())
            {
                return false;
            }

            var ins2 = obj as RibbonMore;

            // Text comparison of the serialized Data, with the same rules as the first class.
            return JsonConvert.SerializeObject(Data) == JsonConvert.SerializeObject(ins2.Data);
        }
    }

    /// <summary>
    /// Same scheme, for EventRibbonMore2 data.
    /// </summary>
    internal class RibbonMore2
    {
        public EventRibbonMore2.TagData Data;

        internal static RibbonMore2 FromFile(string strFile)
        {
            return JsonConvert.DeserializeObject<RibbonMore2>(File.ReadAllText(strFile));
        }

        internal static RibbonMore2 FromEvent(EventRibbonMore2 evt)
        {
            return new RibbonMore2 { Data = evt.Data };
        }

        /// <summary>
        /// Writes the {"Data": ...} wrapper shape that FromFile reads back.
        /// </summary>
        internal void SaveToFile(string strFile)
        {
            File.WriteAllText(strFile, JsonConvert.SerializeObject(this));
        }

        public static bool operator ==(RibbonMore2 rec1, RibbonMore2 rec2)
        {
            return Equals(rec1, rec2);
        }

        public static bool operator !=(RibbonMore2 rec1, RibbonMore2 rec2)
        {
            return !Equals(rec1, rec2);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (GetType() != obj.GetType())
            {
                return false;
            }

            var ins2 = obj as RibbonMore2;

            return JsonConvert.SerializeObject(Data) == JsonConvert.SerializeObject(ins2.Data);
        }
    }

    /// <summary>
    /// Wraps EventRibbonHotword data even though the class name differs from the event's name.
    /// </summary>
    internal class RibbonMoreHotword
    {
        public EventRibbonHotword.TagData Data;

        /// <summary>
        /// Deserializes into RibbonMoreHotword, so the file must have the wrapper layout written by
        /// SaveToFile.
        /// </summary>
        internal static RibbonMoreHotword FromFile(string strFile)
        {
            return JsonConvert.DeserializeObject<RibbonMoreHotword>(File.ReadAllText(strFile));
        }

        internal static RibbonMoreHotword FromEvent(EventRibbonHotword evt)
        {
            return new RibbonMoreHotword { Data = evt.Data };
        }

        internal void SaveToFile(string strFile)
        {
            File.WriteAllText(strFile, JsonConvert.SerializeObject(this));
        }

        public static bool operator ==(RibbonMoreHotword rec1, RibbonMoreHotword rec2)
        {
            return Equals(rec1, rec2);
        }

        public static bool operator !=(RibbonMoreHotword rec1, RibbonMoreHotword rec2)
        {
            return !Equals(rec1, rec2);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (GetType() != obj.GetType())
            {
                return false;
            }

            var ins2 = obj as RibbonMoreHotword;

            return JsonConvert.SerializeObject(Data) == JsonConvert.SerializeObject(ins2.Data);
        }
    }

    /// <summary>
    /// Same scheme, for EventMoreLinerFuncs data.
    /// </summary>
    internal class RibbonMoreLinersFuncs
    {
        public EventMoreLinerFuncs.TagData Data;

        internal static RibbonMoreLinersFuncs FromFile(string strFile)
        {
            return JsonConvert.DeserializeObject<RibbonMoreLinersFuncs>(File.ReadAllText(strFile));
        }

        internal static RibbonMoreLinersFuncs FromEvent(EventMoreLinerFuncs evt)
        {
            return new RibbonMoreLinersFuncs { Data = evt.Data };
        }

        internal void SaveToFile(string strFile)
        {
            File.WriteAllText(strFile, JsonConvert.SerializeObject(this));
        }

        public static bool operator ==(RibbonMoreLinersFuncs rec1, RibbonMoreLinersFuncs rec2)
        {
            return Equals(rec1, rec2);
        }

        public static bool operator !=(RibbonMoreLinersFuncs rec1, RibbonMoreLinersFuncs rec2)
        {
            return !Equals(rec1, rec2);
        }

        /// <summary>
        /// Null and type checks come before the cast, so ins2 is non-null when its Data is read.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (GetType() != obj.GetType())
            {
                return false;
            }

            var ins2 = obj as RibbonMoreLinersFuncs;

            return JsonConvert.SerializeObject(Data) == JsonConvert.SerializeObject(ins2.Data);
        }
    }

    /// <summary>
    /// Same scheme, for EventMoreToolsFuncs data.
    /// </summary>
    internal class RibbonMoreToolsFuncs
    {
        public EventMoreToolsFuncs.TagData Data;

        internal static RibbonMoreToolsFuncs FromFile(string strFile)
        {
            return JsonConvert.DeserializeObject<RibbonMoreToolsFuncs>(File.ReadAllText(strFile));
        }

        internal static RibbonMoreToolsFuncs FromEvent(EventMoreToolsFuncs evt)
        {
            return new RibbonMoreToolsFuncs { Data = evt.Data };
        }

        internal void SaveToFile(string strFile)
        {
            File.WriteAllText(strFile, JsonConvert.SerializeObject(this));
        }

        /// <summary>
        /// A null on either side is settled by object.Equals before any serialization happens.
        /// </summary>
        public static bool operator ==(RibbonMoreToolsFuncs rec1, RibbonMoreToolsFuncs rec2)
        {
            return Equals(rec1, rec2);
        }

        public static bool operator !=(RibbonMoreToolsFuncs rec1, RibbonMoreToolsFuncs rec2)
        {
            return !Equals(rec1, rec2);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (GetType() != obj.GetType())
            {
                return false;
            }

            var ins2 = obj as RibbonMoreToolsFuncs;

            return JsonConvert.SerializeObject(Data) == JsonConvert.SerializeObject(ins2.Data);
        }
    }

    /// <summary>
    /// Same scheme, for EventRibbonResMore data.
    /// </summary>
    internal class RibbonResMore
    {
        public EventRibbonResMore.TagData Data;

        internal static RibbonResMore FromFile(string strFile)
        {
            return JsonConvert.DeserializeObject<RibbonResMore>(File.ReadAllText(strFile));
        }

        internal static RibbonResMore FromEvent(EventRibbonResMore evt)
        {
            return new RibbonResMore { Data = evt.Data };
        }

        internal void SaveToFile(string strFile)
        {
            File.WriteAllText(strFile, JsonConvert.SerializeObject(this));
        }

        public static bool operator ==(RibbonResMore rec1, RibbonResMore rec2)
        {
            return Equals(rec1, rec2);
        }

        public static bool operator !=(RibbonResMore rec1, RibbonResMore rec2)
        {
            return !Equals(rec1, rec2);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (GetType() != obj.GetType())
            {
                return false;
            }

            var ins2 = obj as RibbonResMore;

            // The JSON text must match exactly; any differing value or member order makes the
            // wrappers unequal.
            return JsonConvert.SerializeObject(Data) == JsonConvert.SerializeObject(ins2.Data);
        }
    }
}
