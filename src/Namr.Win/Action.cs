/*
 * Fixed labels for the copy and move actions, also compared as values.
 */
namespace Namr.Win
{
    internal struct Action
    {
        internal static string Copy { get { return "Copia"; } }

        internal static string Move { get { return "Sposta"; } }
    }
}
