/*
 * Defines an enum with three insertion positions: None, Before and After.
 */
namespace InstallerMaker
{
    public enum InsertionMode
    {
        None,
        Before,
        After
    }
}
