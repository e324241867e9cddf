/*
 * Filter contract whose Exclude method takes any object and answers true or false.
 */
namespace FileBrowser
{
    public interface IFileFilter
    {
        bool Exclude( object obj );
    }
}
