// Stand-in for _2dxFX_Jelly, a 2D shader effect (a renderer, not rebuilt): an empty component.
public class _2dxFX_Jelly : UnityEngine.MonoBehaviour { }

// Stand-in for the colour-picker asset, only named in a using.
namespace ColorPicker { class Unused { } }
