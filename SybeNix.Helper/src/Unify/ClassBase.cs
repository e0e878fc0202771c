/*
 * Base type giving every unified style record a string identifier.
 */
namespace SybeNix.Helper.Unify
{
    public class ClassBase
    {
        public string Id { get; set; }
    }
}
