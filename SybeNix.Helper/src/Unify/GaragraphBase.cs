/*
 * Paragraph spacing values: row spacing plus space before and after, each a float.
 */
namespace SybeNix.Helper.Unify
{
    public class GaragraphBase : ClassBase
    {
        public float RowSpacing { get; set; }

        public float GaragraphBefore { get; set; }

        public float GaragraphAfter { get; set; }
    }
}
