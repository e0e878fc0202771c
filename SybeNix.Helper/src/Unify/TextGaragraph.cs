/*
 * Paragraph spacing record that checks its own row spacing and before and after spacing against a
 * list of spacings gathered from text, reporting whether all of them agree.
 */
using System.Collections.Generic;

namespace SybeNix.Helper.Unify
{
    public class TextGaragraph : ClassBase
    {
        public float RowSpacing { get; set; }

        public float GaragraphBefore { get; set; }

        public float GaragraphAfter { get; set; }

        public List<GaragraphBase> TextGaragraphList { get; set; } = new List<GaragraphBase>();

        public bool IsNormalGaragraph
        {
            get
            {
                // The one-entry branch gives the same answer the loop would give; an empty list
                // falls through to the loop and returns true.
                if (TextGaragraphList.Count == 1)
                {
                    if (RowSpacing == TextGaragraphList[0].RowSpacing
                        && GaragraphAfter == TextGaragraphList[0].GaragraphAfter
                        && GaragraphBefore == TextGaragraphList[0].GaragraphBefore)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    foreach (GaragraphBase garagraph in TextGaragraphList)
                    {
                        // Floats are compared exactly, so 1.5 against 1.5 matches, but 1.5 against
                        // 1.50001 makes the result false.
                        if (RowSpacing != garagraph.RowSpacing
                            || GaragraphAfter != garagraph.GaragraphAfter
                            || GaragraphBefore != garagraph.GaragraphBefore)
                        {
                            return false;
                        }
                    }
                    return true;
                }

            }
        }
    }
}
