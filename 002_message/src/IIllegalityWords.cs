/*
 * Exposes a read-only list of key word strings. With no access modifier, the interface is internal
 * to its assembly.
 */
using System.Collections.Generic;

interface IIllegalityWords
{
    List<string> KeyWords { get; }
}
