using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Trida pro praci s daty pragrafu.
/// </summary>
public class ACReceipt {
	/// <summary>
	/// Data, se kterymi se v teto tride pracuje.
	/// </summary>
	private ACReceiptData_v1_0 receiptPersistData;
	private List<ACReceiptSection> sections;

	/// <summary>
	/// Konstruktor.
	/// </summary>
	/// <param name="receiptPersistData"></param>
	public ACReceipt(ACReceiptData_v1_0 receiptPersistData) {
		this.receiptPersistData = receiptPersistData;
		sections = new List<ACReceiptSection>();
		foreach (ACReceiptSectionData_v1_0 sectionPersistData in this.receiptPersistData.sections) {
			sections.Add(new ACReceiptSection(sectionPersistData));
		}
	}

	/// <summary>
	/// Vrati davky pragrafu.
	/// </summary>
	/// <returns>The sections.</returns>
	public List<ACReceiptSection> GetSections() {
		// A copy is returned so callers cannot add or remove sections, though the sections
		// themselves are shared.
		return new List<ACReceiptSection>(sections);
	}

	/// <summary>
	/// Smaze vsechny nápoje v divkách.
	/// </summary>
	public void RemoveAllDrinks() {
		foreach (ACReceiptSection section in sections)
			section.RemoveAllDrinks();
	}

	/// <summary>
	/// Vrati true pokud je pragraf prazdny.
	/// </summary>
	/// <returns></returns>
	public bool IsEmpty() {
		// True also when there are no sections at all.
		foreach (ACReceiptSection section in sections) {
			if (!section.IsEmpty())
				return false;
		}
		return true;
	}
}
