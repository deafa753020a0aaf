/*
 * Enumerates four states, Normal through Error, valued 0 to 3 by default.
 */
namespace BtjGraph {
	enum State {
		Normal, Processing, Notice, Error,
	}
}
