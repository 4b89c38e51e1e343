/*
 * Holds inspector-set lists of tag names and layer numbers and has no logic.
 */
using System.Collections.Generic;
using UnityEngine;

public class MultiTagsAndLayers : MonoBehaviour
{
    public List<string> tags;
    public List<int> layers;
}
