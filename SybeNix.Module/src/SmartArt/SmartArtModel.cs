/*
 * Stores a whole binding setup inside a PowerPoint group shape and applies it to that group's
 * member shapes. The setup is JSON, RC4-encrypted with Rc4Base64Helper and kept in the group's
 * AlternativeText behind a "sybenix" marker. FromShape reads it back, checks the "type" tag,
 * restores the model settings and then each SmartArtGroup. Apply and ApplyGroup gather the group's
 * item shapes and pass that list to the groups. The model owns the counters behind new ids and
 * forced "sybenix_N" names, and saves them so counting resumes after a reload.
 */
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SybeNix.Module.SmartArt.Helper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace SybeNix.Module.SmartArt
{
    class SmartArtModel
    {
        static readonly string _TypeName = "SmartArtModel";

        #region Save & Load

        /// <summary>
        /// Not serialised; set by FromShape or Bind and needed for saving, applying and ColorBind's
        /// theme lookups.
        /// </summary>
        private Shape _BindShape = null;

        [JsonProperty(PropertyName = "Version", Required = Required.Always)]
        internal int Version { get; set; } = 1;

        [JsonProperty(PropertyName = "MinValue", Required = Required.Always)]
        internal double MinValue { get; set; } = 0;

        [JsonProperty(PropertyName = "MaxValue", Required = Required.Always)]
        internal double MaxValue { get; set; } = 100;

        [JsonProperty(PropertyName = "DigitValue", Required = Required.Always)]
        internal int DigitValue { get; set; } = 0;

        [JsonProperty(PropertyName = "ShowPercent", Required = Required.Always)]
        internal bool ShowPercent { get; set; } = true;

        [JsonProperty(PropertyName = "ShowValue", Required = Required.Always)]
        internal bool ShowValue { get; set; } = true;

        /// <summary>
        /// Saved with the model, so ids and names issued after a reload do not start again at 1.
        /// </summary>
        [JsonProperty(PropertyName = "IdCount", Required = Required.Always)]
        int IdCount { get; set; } = 0;

        [JsonProperty(PropertyName = "NameCount", Required = Required.Always)]
        int NameCount { get; set; } = 0;

        List<SmartArtGroup> _Groups = new List<SmartArtGroup>(0);

        /// <summary>
        /// Returns null when the shape has no readable setup, when the type tag differs, or when
        /// the "groups" array is missing.
        /// </summary>
        internal static SmartArtModel FromShape(Shape shape)
        {
            var strConfig = tryGetShapeConfig(shape);
            if (string.IsNullOrWhiteSpace(strConfig))
            {
                return null;
            }

            var jSmartArt = JToken.Parse(strConfig);
            if (jSmartArt["type"].ToString() != _TypeName)
            {
                return null;
            }

            var model = jSmartArt.ToObject<SmartArtModel>();
            // Bound before the groups load, because ColorBind.FromJson builds colours through this
            // shape; without it every colour bind would be dropped.
            model._BindShape = shape;

            if (!model.LoadFromJson(jSmartArt))
            {
                return null;
            }

            return model;
        }

        /// <summary>
        /// Turns every failure into null, including a non-group shape, a missing marker, bad Base64
        /// or a COM error.
        /// </summary>
        private static string tryGetShapeConfig(Shape shape)
        {
            try
            {
                if (shape == null || shape.Type != Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    return null;
                }

                string strText = shape.AlternativeText;

                if (string.IsNullOrWhiteSpace(strText))
                {
                    return null;
                }

                string strNamePrefix = "sybenix";

                if (!strText.StartsWith(strNamePrefix))
                {
                    return null;
                }

                // Only the text after the marker is Base64, and the marker word is also the RC4
                // password in both directions.
                strText = strText.Remove(0, strNamePrefix.Length);

                return Rc4Base64Helper.Decrypt(strNamePrefix, strText);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static bool trySetShapeConfig(Shape shape, string strConfig)
        {
            try
            {
                if (shape == null || shape.Type != Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    return false;
                }

                string strNamePrefix = "sybenix";

                // Replaces any alternative text the group already had.
                shape.AlternativeText = strNamePrefix + Rc4Base64Helper.Encrypt(strNamePrefix, strConfig);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal SmartArtModel()
        {

        }

        internal bool SaveToShape()
        {
            if (_BindShape == null)
            {
                return false;
            }

            var jSmartArt = ToJson();
            return trySetShapeConfig(_BindShape, jSmartArt.ToString());
        }

        internal JToken ToJson()
        {
            // FromObject writes the JsonProperty settings, including both counters; the groups
            // array is built by hand below.
            var jModel = JToken.FromObject(this);
            //必须先修改，PropertyName=type此属性会屏蔽 TypeName 属性

            jModel["type"] = _TypeName;

            JArray jGroupArray = new JArray();
            foreach (var element in _Groups)
            {
                try
                {
                    // Groups with no binds and no colours are not saved, so they are gone after
                    // the next load.
                    if (element.IsEmpty())
                        continue;

                    var jGroup = element.ToJson();
                    if (jGroup != null)
                    {
                        jGroupArray.Add(jGroup);
                    }
                }
                catch (Exception e)
                {
                    Debug.WriteLine("保存成员关系失败:" + e);
                }
            }

            jModel["groups"] = jGroupArray;

            return jModel;
        }

        internal Shape GetBindShape()
        {
            return _BindShape;
        }

        internal bool Bind(Shape shape)
        {
            // Only group shapes qualify, because member shapes come from GroupItems and the setup
            // is stored on the group.
            if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoGroup)
            {
                return false;
            }

            _BindShape = shape;

            return true;
        }

        #endregion

        #region Editor Method

        internal SmartArtGroup AddGroup()
        {
            // The group constructor draws its id from this model, so IdCount rises with each added
            // group.
            var element = new SmartArtGroup(this);
            _Groups.Add(element);
            return element;
        }

        /// <summary>
        /// Binds find shapes by name, so each bound shape gets a stable "sybenix_N" name. Shapes
        /// that already carry the prefix are kept as they are.
        /// </summary>
        internal string ForceShapeName(Shape shape)
        {
            string strName = shape.Name;
            if(!string.IsNullOrWhiteSpace(strName))
            {
                if (strName.StartsWith("sybenix_"))
                {
                    return strName;
                }
            }
            const string names = "sybenix_{0}";
            // Increments before use, so the first name is "sybenix_1". Nothing checks whether
            // that name is already taken.
            var newName = string.Format(names, ++NameCount);
            shape.Name = newName;
            return newName;
        }

        internal int GetNewId()
        {
            // Pre-increment makes the first id 1; groups and colour binds draw from this same
            // counter.
            return ++IdCount;
        }

        internal bool ApplyGroup(SmartArtGroup group)
        {
            // Shapes are gathered again on each call, so shapes added to or removed from the group
            // since loading are taken into account.
            var shapes = TryGetAllShapes();
            if (shapes == null || shapes.Count == 0)
            {
                return false;
            }
            return group.Apply(shapes);
        }

        #endregion

        #region Geter & Seter

        internal void Apply()
        {
            var shapes = TryGetAllShapes();
            if (shapes == null || shapes.Count == 0)
            {
                return;
            }

            // Groups run in list order, which GroupMoveBefore and GroupMoveAfter change; a later
            // group can overwrite what an earlier one set on the same shape.
            foreach (var group in _Groups)
            {
                group.Apply(shapes);
            }
        }

        internal int GetGroupCount()
        {
            return _Groups.Count;
        }

        internal SmartArtGroup GetGroup(int nIndex)
        {
            if (nIndex < 0 || nIndex >= GetGroupCount())
            {
                return null;
            }

            return _Groups[nIndex];
        }

        internal SmartArtGroup GetGroupById(int nId)
        {
            int index = _Groups.FindIndex(v => v.Id == nId);
            return GetGroup(index);
        }

        internal int GetGroupIndex(SmartArtGroup group)
        {
            return _Groups.IndexOf(group);
        }

        internal bool RemoveGroup(int nIndex)
        {
            if (nIndex < 0 || nIndex >= GetGroupCount())
            {
                return false;
            }

            _Groups.RemoveAt(nIndex);
            return true;
        }

        internal bool RemoveGroup(SmartArtGroup group)
        {
            return _Groups.Remove(group);
        }

        internal bool GroupMoveBefore(int nIndex)
        {
            // Index 0 cannot move up, and GetGroup rejects other out-of-range indexes. Moving
            // index 2 removes it and reinserts it at 1, which swaps it with its neighbour.
            if (nIndex == 0)
            {
                return false;
            }

            var element = GetGroup(nIndex);

            if (element == default(SmartArtGroup))
            {
                return false;
            }

            _Groups.RemoveAt(nIndex);

            _Groups.Insert(nIndex - 1, element);

            return true;
        }

        internal bool GroupMoveAfter(int nIndex)
        {
            // The last index cannot move down; on an empty list, -1 equals Count - 1 and is
            // rejected here.
            if (nIndex == _Groups.Count - 1)
            {
                return false;
            }

            var element = GetGroup(nIndex);

            if (element == default(SmartArtGroup))
            {
                return false;
            }

            _Groups.RemoveAt(nIndex);

            _Groups.Insert(nIndex + 1, element);

            return true;
        }

        internal Shape GetSubShapeByName(string strName)
        {
            var shapes = TryGetAllShapes();
            if (shapes == null)
            {
                return null;
            }

            // Only direct members of the group are searched, and the first shape with the exact
            // name is returned.
            int index = shapes.FindIndex(v => v.Name == strName);
            if (index < 0)
            {
                return null;
            }

            return shapes[index];
        }

        #endregion

        /// <summary>
        /// A missing "groups" key fails the whole load; a null group is skipped.
        /// </summary>
        private bool LoadFromJson(JToken jGroup)
        {
            if (jGroup["groups"] == null)
            {
                return false;
            }

            foreach (JToken jElement in jGroup["groups"])
            {
                var element = SmartArtGroup.FromJson(jElement, this);

                if (element == default(SmartArtGroup))
                {
                    continue;
                }

                _Groups.Add(element);
            }

            return true;
        }

        protected bool checkValue()
        {
            // Only a reversed range is rejected; equal bounds pass.
            if (MaxValue < MinValue)
            {
                return false;
            }

            return true;
        }

        internal List<Shape> TryGetAllShapes()
        {
            try
            {
                if (_BindShape == null)
                {
                    return null;
                }

                // OfType keeps only the Shape items of the COM collection; any COM failure gives
                // null instead of an exception.
                var shapes = _BindShape.GroupItems.OfType<Shape>().ToList();

                return shapes;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
