/*
 * Turns a bool into localized yes/no or present/not-present text from i18n.
 */
namespace MELVIDOR.GC.TypeExtension
{
    public static class BoolExtension
    {
        public static string ToYesNo(this bool item)
        {
            return item ? i18n.Yes : i18n.No;
        }

        public static string ToPresentNotPresent(this bool item)
        {
            return item ? i18n.Present : i18n.NotPresent;
        }
    }
}
