/*
 * Component storing a cell's data, theme and type on its GameObject.
 */
using UnityEngine;

public class CellProperties : MonoBehaviour
{
	public stCell Cell;
	
	public enCellTheme Theme;
	public enCellType Type;
}
