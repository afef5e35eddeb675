/*
 * Stores a Guid Id; LockIsMine reports whether a given Guid equals it.
 */
using System;

namespace ZALMERA.Model;

public class LockEntry
{
    private Guid id;

    public Guid Id
    {
        get { return id; }
        set { id = value; }
    }

    public bool LockIsMine(Guid id)
    {
        return id == Id;
    }
}
