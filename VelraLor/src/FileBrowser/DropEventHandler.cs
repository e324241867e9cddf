/*
 * Handler signature carrying DropEventArgs; with no modifier, the delegate is internal to the
 * assembly.
 */
namespace FileBrowser
{
    delegate void DropEventHandler( object sender, DropEventArgs e );
}
