/*
 * Lookup table from tilde-delimited color codes to "!{...}" color tags given by name or hex value,
 * with ~n~ and ~h~ mapped to empty text so they drop out.
 */
using System.Collections.Generic;

namespace ZenveRexMethods
{
    internal static class OldColors
    {
        internal static readonly Dictionary<string, string> colors = new Dictionary<string, string> {
        { "~r~", "!{red}" },
        { "~g~", "!{limegreen}" },
        { "~t~", "!{#71CA71}" },
        { "~b~", "!{dodgerblue}" },
        { "~y~", "!{yellow}" },
        { "~p~", "!{purple}" },
        { "~q~", "!{pink}" },
        { "~o~", "!{orange}" },
        { "~c~", "!{grey}" },
        { "~m~", "!{darkgrey}" },
        { "~u~", "!{black}" },
        { "~s~", "!{white}" },
        { "~w~", "!{white}" },
        { "~n~", "" },
        { "~h~", "" },
    };
    }
}
