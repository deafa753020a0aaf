/*
 * Exception types for the program; BtjJVLinkException adds ErrorNo, the negative JVLink return
 * code that JVReadLine received.
 */
using System;

namespace BtjGraph
{
    class EzdmException : Exception
    {
        public EzdmException()
        {
        }
        public EzdmException(string msg) : base(msg)
        {
        }
    }

    class BtjJVLinkException : EzdmException
    {
        public int ErrorNo { get; private set; }
        public BtjJVLinkException()
        {
        }

        public BtjJVLinkException(string msg, int no) : base(msg)
        {
            ErrorNo = no;
        }
    }
}
