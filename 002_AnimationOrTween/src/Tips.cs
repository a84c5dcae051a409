/*
 * Plain data holder pairing a tip's text with its display color.
 */
using UnityEngine;

public class Tips
{
    public string content;
    public Color clr;

    public Tips()
    {

    }

}
