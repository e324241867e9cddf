/*
 * Handler signature carrying DragEnterEventArgs; with no modifier, the delegate is internal to the
 * assembly.
 */
namespace FileBrowser
{
    delegate void DragEnterEventHandler( object sender, DragEnterEventArgs e );
}
