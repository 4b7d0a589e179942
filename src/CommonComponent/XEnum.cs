/*
 * Message-box options: buttons to show, icon to use, and the answer chosen.
 */
namespace LORDELIX.CommonComponent
{
    public enum XMessageBoxButton
    {
        OK = 0,
        YesNo,
    }
    public enum XMessageBoxImage
    {
        Information = 0,
        Warning,
        Error,
    }
    public enum XMessageBoxResult
    {
        Yes = 0,
        No,
        OK
    }
}
