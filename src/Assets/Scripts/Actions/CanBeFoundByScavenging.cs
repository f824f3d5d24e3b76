/*
 * Serializable pairing of a MultipleRemaining item with its odds of finding, which default to 15,
 * read back through two getters.
 */
using UnityEngine;
using System;

[Serializable]
public class CanBeFoundByScavenging
{
    public MultipleRemaining item;
    public int oddsOfFinding = 15;

    public MultipleRemaining GetItem()
    {
        return item;
    }

    public int GetOddsOfFinding()
    {
        return oddsOfFinding;
    }
}
