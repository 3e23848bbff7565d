/*
 * Implements ISongLock with a Dispose that does nothing, so releasing it has no effect.
 */
using System;

namespace zalbeLia
{
    public class MockLock : ISongLock
    {
        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
