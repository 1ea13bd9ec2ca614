/*
 * Supplies the two action texts the form's combo box lists and compares.
 */
namespace Namr.Win {
    internal struct Action {
        internal static string Copy {
            get { return "Copia"; }
        }

        internal static string Move {
            get { return "Sposta"; }
        }
    }
}
