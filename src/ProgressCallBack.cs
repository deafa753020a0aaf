/*
 * Declares a callback type that takes a frmProgress and returns nothing.
 */
namespace BtjGraph {
	delegate void ProgressCallBack(frmProgress progress);
}
