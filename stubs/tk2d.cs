// Stand-in for the 2D Toolkit components the game uses: a text mesh and a toggle button.
using UnityEngine;

public class tk2dTextMesh : Component {
	public string text;
}

public class tk2dUIToggleButton : Component {
	public bool IsOn;
}
