/// <summary>
/// Row and column counts of a grid; number is their product, e.g. 3×4 gives 12.
/// </summary>
public struct GridSize {
	public int rows;
	public int cols;
	
	public GridSize(int rows,int cols) {
		this.rows = rows;
		this.cols = cols;
	}

	public int number {
		get {
			return rows * cols;
		}
	}

	public override string ToString() {
		return rows + "," + cols;
	}
}
