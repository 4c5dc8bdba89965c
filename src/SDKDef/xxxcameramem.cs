/*
 * Int-backed memory kind whose single member, measure, equals 0.
 */
namespace LanteRel.SDKDef
{
    public enum xxxcameramem : int
    {
        measure,
    }
}
