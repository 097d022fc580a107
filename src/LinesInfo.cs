/*
 * Holds a line texture, shader and width, plus the line definitions.
 */
using System;
using UnityEngine;

[Serializable]
public class LinesInfo
{
	public Texture lineBlock;
	
	public Shader lineShader;
	
	public float lineWidth;
	
	public LineInfo[] lineInfo;
}
