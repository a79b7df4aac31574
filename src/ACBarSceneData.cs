using UnityEngine;

/// <summary>
/// Trida pro praci s daty tridy <code>ACBarSceneData_v1_0</code>.
/// </summary>
public class ACBarSceneData {
	/// <summary>
	/// Data, se kterymi se v teto tride pracuje.
	/// </summary>
	private ACBarSceneData_v1_0 barScenePersistData;

	/// <summary>
	/// Konstruktor.
	/// </summary>
	/// <param name="barScenePersistData"></param>
	public ACBarSceneData(ACBarSceneData_v1_0 barScenePersistData) {
		this.barScenePersistData = barScenePersistData;
	}

	/// <summary>
	/// Scroll offsets are only meaningful while the matching Is...Valid flag is true.
	/// </summary>
	public Vector2 BarCompContentPos {
		get { return barScenePersistData.barCompContentPos; } set { barScenePersistData.barCompContentPos = value; }
	}
	public Vector2 ReceiptCompContentPos {
		get { return barScenePersistData.receiptCompContentPos; } set { barScenePersistData.receiptCompContentPos = value; }
	}

	/// <summary>
	/// Cleared on restart so the bar scroll position is not restored.
	/// </summary>
	public bool IsBarCompContentPosValid {
		get { return barScenePersistData.isBarCompContentPosValid; } set { barScenePersistData.isBarCompContentPosValid = value; }
	}
	/// <summary>
	/// When false, the bar scene selects the section for the current time instead of restoring the
	/// offset.
	/// </summary>
	public bool IsReceiptCompContentPosValid {
		get { return barScenePersistData.isReceiptCompContentPosValid; } set { barScenePersistData.isReceiptCompContentPosValid = value; }
	}
}
