/*
 * Holds two read-only records that publish plugin members under a chosen name. One pairs the name
 * with a delegate. The other pairs it with an owner and the PropertyInfo looked up from that
 * owner.
 */
using System;
using System.Reflection;
namespace Agilent.Infiniium.AppFW.Basics
{
    public class AteType
    {
        public struct PluginMethodInfo
        {
            public readonly string PublishedName;
            public readonly Delegate Method;
            public PluginMethodInfo(string publishedName, Delegate method)
            {
                this.PublishedName = publishedName;
                this.Method = method;
            }
        }
        public struct PluginPropertyInfo
        {
            public readonly string PublishedName;
            public readonly object Owner;
            public readonly PropertyInfo Property;
            public PluginPropertyInfo(string publishedName, object owner, string actualName)
            {
                this.PublishedName = publishedName;
                this.Owner = owner;
                // A Type owner marks a static property, so the lookup runs on that type itself.
                // GetProperty returns null when no public property matches, which leaves Property
                // null.
                if (owner is Type owningType)
                {
                    // This is a static type not an instance.  
                    this.Property = owningType.GetProperty(actualName);
                }
                else
                {
                    // An instance owner is searched by its runtime type, and a null owner throws
                    // here.
                    this.Property = owner.GetType().GetProperty(actualName);
                }
            }
        }
    }
}
