/*
 * Adds display data and icons to a plugin, and requires IDisposable so holders can release the
 * icon handles.
 */
using System;

namespace HKPlugin
{
    public interface IHKPluginName : IHKPlugin, IDisposable
    {
        string Name { get; }
        string Description { get; }
        bool Enable { get; }
        System.Drawing.Icon IconSmall { get; }
        System.Drawing.Icon IconLarge { get; }
    }
}
