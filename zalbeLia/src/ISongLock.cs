/*
 * Declares a type whose only member is Dispose, inherited from IDisposable, so callers can scope
 * it with a using block.
 */
using System;

namespace zalbeLia
{
    public interface ISongLock : IDisposable
    {
    }
}
