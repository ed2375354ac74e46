/*
 * Six categories with explicit values zero through five.
 */
namespace App.Categories {
    public enum Category {
        /// <summary>
        /// As the zero value, this is the default of an unset Category.
        /// </summary>
        Allgemein = 0,
        Berichte = 1,
        Libs = 2,
        Downloads = 3,
        Hilfe = 4,
        Patches = 5,
    }
}
