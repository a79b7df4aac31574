using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Graph scene.
/// </summary>
public class ACGraphScene : ACScene
{
	// quad pozadi
	public tk2dSprite bg = null;
	
	// tlacitko zpet
	public SEButton backBt = null;

	// tlacitko s logem aplikace
	public SEButton logoBt = null;

	// content obsahujici vsechny grafy v grafu
	public ACGraphScrollContent GraphScrollContent;
	
	/// <summary>
	/// Gets background world bounding box.
	/// </summary>
	public override Bounds GetBackgroundWorldBounds()
	{
		Bounds backgroundLocalBounds = bg.GetUntrimmedBounds();
		Vector3 backgroundWorldCenter = bg.transform.TransformPoint(backgroundLocalBounds.center);
		return new Bounds(backgroundWorldCenter, backgroundLocalBounds.size);
	}
	
	/// <summary>
	/// Zobrazi graf
	/// </summary>
	public void DisplayGraph(List<float> permilleValues, int minutesInUnit, int startingUnit)
	{
        GraphScrollContent.DisplayGraph(permilleValues, minutesInUnit, startingUnit);
	}
	
	/// <summary>
	/// Start scene.
	/// </summary>
	public override void OnStart()
	{
		// kolavni oper
		base.OnStart();

		backBt.Clicked += BackBtClicked;
		logoBt.Clicked += LogoBtClicked;

        ComputeAndShowGraph();
	}
	
	/// <summary>
	/// Exits scene.
	/// </summary>
	public override void OnExit()
	{
		// odstran content grafu
		GraphScrollContent.gameObject.SetActive(false);
	}

    /// <summary>
    /// Spusti vypocet a zobrazi vysledky v grafu.
    /// </summary>
    private void ComputeAndShowGraph()
    {
        // The curve has one value per unit of this many minutes.
        int unitLength = 60;
        // The weight is cut to whole kilograms.
        int weight = (int)ACApplication.AppData.Player.WeightKg;
        ACPlayer.SexType sex = ACApplication.AppData.Player.Sex;
        ACSex calculatorSex = ACSex.Male;

        // Any sex other than Female is computed as Male.
        if (sex == ACPlayer.SexType.Female)
        {
            calculatorSex = ACSex.Female;
        }

        ACBACCalculator calculator = new ACBACCalculator(unitLength, calculatorSex, weight);
        
        List<ACReceiptSection> sections = ACApplication.AppData.Receipt.GetSections();
        
        foreach (ACReceiptSection sec in sections)
        {
            // Drinks are added per receipt section with that section's start time, and Compute
            // must run after all sections are added.
            calculator.AddDrinks(sec.StartTime, sec.Drinks);            
        }
        
        calculator.Compute();

        this.DisplayGraph(calculator.PermilleValues, calculator.UnitLength, calculator.StartingUnit);
    }

	// callback from button bar
	void BackBtClicked(object sender, System.EventArgs e)
	{
		// return to last game scene
		ACApplication.AppSceneDirector.LoadScene("Bar");
	}
	
	// callback from button bar
	void LogoBtClicked(object sender, System.EventArgs e)
	{
		// show info scene
		ACApplication.AppSceneDirector.LoadScene("Info");
	}
}
