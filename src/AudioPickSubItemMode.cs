/*
 * Lists the ways sub-items can be picked: at random, in sequence, or several at once.
 */
using UnityEngine;

public enum AudioPickSubItemMode
{
    Disabled,

    Random,

    RandomNotSameTwice,

    Sequence,

    SequenceWithRandomStart,

    AllSimultaneously,

    TwoSimultaneously,

    StartLoopSequenceWithFirst,

    RandomNotSameTwiceOddsEvens

}
