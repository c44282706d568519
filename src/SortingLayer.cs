/*
 * Copies a serialized sorting layer name and order onto every Renderer on this GameObject, in
 * Awake and in OnValidate. It also runs in edit mode, so changes made in the inspector show at
 * once.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
[ExecuteInEditMode]
public class SortingLayer : MonoBehaviour
{
    [SerializeField]
    private int orderInLayer;

    [SortingLayer]
    [SerializeField]
    private string layerName = "Default";

    private Renderer _renderer;

    void Awake()
    {
        LayerName = layerName;
        OrderInLayer = orderInLayer;
    }

    void OnValidate()
    {
        LayerName = layerName;
        OrderInLayer = orderInLayer;
    }

    public string LayerName
    {
        get { return layerName; }
        set
        {
            layerName = value;
            // Goes through all Renderer components, not only the one RequireComponent guarantees,
            // so each gets the same layer.
            foreach (Renderer renderer1 in GetComponents<Renderer>())
                renderer1.sortingLayerName = layerName;
        }
    }

    public int OrderInLayer
    {
        get { return orderInLayer; }
        set
        {
            orderInLayer = value;
            foreach (Renderer renderer1 in GetComponents<Renderer>())
                renderer1.sortingOrder = orderInLayer;
        }
    }
}

internal class SortingLayerAttribute : PropertyAttribute { }
