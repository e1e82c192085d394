/// <summary>
/// Row and column of one grid cell, printed as "row,col".
/// </summary>
public struct GridPos {
	public int row;
	public int col;

	public GridPos(int row,int col) {
		this.row = row;
		this.col = col;
	}

	public override string ToString() {
		return row + "," + col;
	}
}
