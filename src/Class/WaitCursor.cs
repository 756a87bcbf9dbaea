/*
 * Shows the wait cursor for the life of a using block; Dispose restores whichever override was
 * active before, so nested uses unwind correctly.
 */
using System;
using System.Windows.Input;

namespace Winaddress5.Class
{
    class WaitCursor : IDisposable
    {
        private Cursor _previousCursor;

        public WaitCursor()
        {
            _previousCursor = Mouse.OverrideCursor;

            Mouse.OverrideCursor = Cursors.Wait;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Mouse.OverrideCursor = _previousCursor;
        }
        #endregion
    }
}
