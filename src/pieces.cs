/*
 * Declares an empty internal class pieces with only a parameterless constructor.
 */
using UnityEngine;

internal class pieces
{
    public pieces()
    {
    }
}
