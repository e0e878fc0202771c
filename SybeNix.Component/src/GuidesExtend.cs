/*
 * Adds and removes slide guides through PowerPoint's Guides collection, each guide given as an
 * orientation plus a position. Each Add runs in its own try, so a failing entry is logged and the
 * others are still added. Removal shares a single try, so one failed delete stops the deletions
 * after it.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using System;
using System.Collections.Generic;

namespace SybeNix.Component
{
    /// <summary>
    /// Guides类扩展
    /// </summary>
    internal static class GuidesExtend
    {
        /// <summary>
        /// 尝试添加多个辅助线到集合中
        /// </summary>
        /// <param name="guides">辅助线集合</param>
        /// <param name="settings">设置项</param>
        internal static void TryAddGuidesInGuides(this Guides guides, IEnumerable<Tuple<PpGuideOrientation, double>> settings)
        {
            // The settings sequence is enumerated outside any try, so it must not be null.
            foreach (var setting in settings)
            {
                TryAddGuideInGuides(guides, setting.Item1, setting.Item2);
            }
        }

        /// <summary>
        /// 尝试添加单个辅助线到集合中
        /// </summary>
        /// <param name="guides">辅助线集合</param>
        /// <param name="orientation">方向</param>
        /// <param name="position">位置</param>
        internal static void TryAddGuideInGuides(this Guides guides, PpGuideOrientation orientation, double position)
        {
            try
            {
                // The int cast truncates toward zero, e.g. a position of 120.9 adds a guide at
                // 120.
                guides.Add(orientation, (int)position);
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "TryAddGuideInGuides 异常");
            }
        }

        /// <summary>
        /// 移除集合中所有已经存在的辅助线
        /// </summary>
        /// <param name="guides">辅助线集合</param>
        internal static void RemoveGuidesInGuides(this Guides guides)
        {
            try
            {
                // Guides are 1-based and deleted from the last index down, so removing one never
                // shifts the index of those still to visit.
                for (var i = guides.Count; i > 0; i--)
                {
                    guides[i].Delete();
                }
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "RemoveGuidesInGuides 异常");
            }
        }
    }
}
