/*
 * Entity subclass for objects, built only internally from a NetHandle.
 */
using System;

namespace ZenveRexAPI
{
    public class Object : Entity
    {
        internal Object(NetHandle handle) : base(handle) { }
    }
}
