using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Drinks that start at the same time.
/// </summary>
public class ACBACDrinksRecord
{
	public DateTime startTime;
	public List<ACDrink> drinks;

	public ACBACDrinksRecord()
	{
		
	}

	public float GetEthanolWeight()
	{
		float ethanolWeightSum = 0;
		foreach (ACDrink drink in this.drinks) {
			ethanolWeightSum += drink.GetEthanolWeight();
		}
		return ethanolWeightSum;
	}
}

/// <summary>
/// Estimates blood alcohol in per mille, one value per time unit of unitLength minutes, starting at
/// StartingUnit counted from midnight.
/// </summary>
public class ACBACCalculator
{	
	private int unitLength; // dilka v minutach
	private ACSex sex;
	private int weight; // v kilogramech
	private List<ACBACDrinksRecord> records;

	private int startingUnit;
	private List<float> ethanolWeights; // in gramms
	private List<float> permilleValues;

	public ACBACCalculator(int unitLength, ACSex sex, int weight)
	{
		this.unitLength = unitLength;
		this.sex = sex;
		this.weight = weight;

		this.records = new List<ACBACDrinksRecord>();
	}

	public void AddDrinks(DateTime startTime, List<ACDrink> drinks)
	{
		ACBACDrinksRecord record = new ACBACDrinksRecord();
		record.startTime = startTime;
		record.drinks = drinks;
		this.records.Add(record);
	}

	/// <summary>
	/// AddDrinks must be called before Compute; with no records the start time is tick 0 and the
	/// result is a single 0.
	/// </summary>
	public void Compute()
	{
		DateTime startingTime = FindStartingTime();
		this.startingUnit = GetUnitFromDateTime(startingTime);

		// Units are counted from the start of the clock-aligned unit that holds the first drink.
		ComputeEthanolWeights(startingTime.Date.AddMinutes(this.startingUnit * this.unitLength));
		ComputePermilleValues();

		RemovePrefixAndSuffixZeros();
	}

	public int UnitLength
	{
		get
		{
			return this.unitLength;
		}
	}

	public int StartingUnit
	{
		get
		{
			return this.startingUnit;
		}
	}

	public List<float> PermilleValues
	{
		get
		{
			return this.permilleValues;
		}
	}

	private DateTime FindStartingTime()
	{
		bool isInit = false;
		DateTime startingTime = new DateTime(0);
		foreach (ACBACDrinksRecord record in this.records)
		{
			DateTime recordStartTime = record.startTime;
			if (!isInit)
			{
				isInit = true;
				startingTime = recordStartTime;
			}
			else if (recordStartTime.CompareTo(startingTime) == -1)
			{
				startingTime = recordStartTime;
			}
		}
		return startingTime;
	}

	private int GetUnitFromDateTime(DateTime dateTime)
	{
		// Only the time of day is used, so the unit number restarts every day; with 60-minute
		// units, 21:30 gives unit 21.
		int minutes = dateTime.Hour * 60 + dateTime.Minute;
		int unit = (int)Math.Floor(minutes / (float)this.unitLength);
		return unit;
	}

	private int GetMinutesSinceStart(DateTime startingTime, DateTime time)
	{
		long minutesSinceStart = time.Ticks - startingTime.Ticks;
		// Casting to int drops any part of a minute.
		return (int)(new TimeSpan(minutesSinceStart).TotalMinutes);
	}

	private int GetUnitSinceStart(DateTime startingTime, DateTime time)
	{
		int minutesSinceStart = GetMinutesSinceStart(startingTime, time);
		int unitSinceStart = (int)Math.Floor(minutesSinceStart / (float)this.unitLength);
		return unitSinceStart;
	}

	private void ComputeEthanolWeights(DateTime startingTime)
	{
		this.ethanolWeights = new List<float>();
		int unit = 0;
        int numberOfRecordsParsed = 0;
		// Stops once every record has been placed in a unit; records earlier than the start would
		// never match and would keep the loop running, which FindStartingTime prevents.
		while (numberOfRecordsParsed < this.records.Count)
		{		
			List<ACBACDrinksRecord> recordsForUnit = GetRecordsForUnit(startingTime, unit, this.records);
            numberOfRecordsParsed += recordsForUnit.Count;
            float ethanolWeightSum = 0;
			foreach (ACBACDrinksRecord record in recordsForUnit)
			{
				ethanolWeightSum += record.GetEthanolWeight();
			}

			this.ethanolWeights.Add(ethanolWeightSum);

			unit++;
		}		
	}

	private List<ACBACDrinksRecord> GetRecordsForUnit(DateTime startingTime, int unit, List<ACBACDrinksRecord> records)
	{
		List<ACBACDrinksRecord> recordsForUnit = new List<ACBACDrinksRecord>();
		foreach (ACBACDrinksRecord record in records) {
			int unitSinceStart = GetUnitSinceStart(startingTime, record.startTime);
			if (unitSinceStart == unit)
			{
				recordsForUnit.Add(record);
			}
		}
		return recordsForUnit;
	}

	private void ComputePermilleValues()
	{
		this.permilleValues = new List<float>();
		// The curve starts at 0, so every value is shifted one unit later than the unit whose
		// ethanol it includes.
		this.permilleValues.Add(0);
		float ethanolWeightInStomach = 0;
		// cyklus skonci pokud uz nebyl co zpracovat : keci v zaznamu jiz nic neni a zadny alkohol nemame v zaludku
		for (int i = 0; i < this.ethanolWeights.Count || ethanolWeightInStomach > 0; i++)
		{
			// Elimination is taken off before the new drinks are added, so drinks added in a unit
			// are not reduced in that same unit.
			ethanolWeightInStomach -= GetEthanolWeightRemovedInUnit();
			if (ethanolWeightInStomach < 0) {
				ethanolWeightInStomach = 0;
			}
			if (i < this.ethanolWeights.Count)
			{
				ethanolWeightInStomach += this.ethanolWeights[i];
			}

			this.permilleValues.Add(GetPermilleForEthanolWeight(ethanolWeightInStomach));
		}
	}

	private float GetEthanolWeightRemovedInUnit()
	{
		// konstanta, o kterou kolisa hladina alkoholu v krvi za minutu, kompromis v hodnote pro muze a zeny
		float eliminationConstant = 0.1f;
		if (sex == ACSex.Female)
		{
			eliminationConstant = 0.085f;
		}
		// hmotnost alkoholu 'ethanol / (kg*permile)'
		float ethanolWeightForOneUnit = this.weight * eliminationConstant / 60; 
		float ethanolWeightRemovedInUnit = ethanolWeightForOneUnit * this.unitLength;
		return ethanolWeightRemovedInUnit;
	}

	private float GetPermilleForEthanolWeight(float ethanolWeight)
	{
		// koeficient - pomer celkove vahy na vahu vody v tele
		float multiplier = 0.7f;
		if (sex == ACSex.Female) 
		{
			multiplier = 0.6f;
		}
		// For example, 28 g at 80 kg male gives 28 / (80 × 0.7) = 0.5 per mille.
		return ethanolWeight / (this.weight * multiplier);
	}

	private void RemovePrefixAndSuffixZeros()
	{
		// odstranuje nuly v keci, pokud hodnota permile je 0 a vic nez jedna hodnota v keci nula nasleduje v poradi
		int numberOfZerosRemoved;
		this.permilleValues = RemovePrefixZeros(this.permilleValues, out numberOfZerosRemoved);
		// Removing leading zeros moves the start later by the same number of units.
		this.startingUnit += numberOfZerosRemoved;
		// obracime keci opena to same odstranime co jsme pred tim odstranovali
		this.permilleValues.Reverse();
		this.permilleValues = RemovePrefixZeros(this.permilleValues, out numberOfZerosRemoved);
		this.permilleValues.Reverse();
		// pokud je list permilleValues a nebyla v nem jediny nenulova hodnota tak je
		// nutne pridat pocatecni nulu aby list nebyl prazdny a nenastavala runtime exception
		if (this.permilleValues.Count == 0) {
			this.permilleValues.Add(0);
		}
	}

	/// <summary>
	/// Drops leading zeros but keeps one zero just before the first non-zero value, so the curve
	/// still starts at 0; that kept zero is not counted as removed.
	/// </summary>
	private List<float> RemovePrefixZeros(List<float> list, out int numberOfZerosRemoved)
	{
		List<float> newList = new List<float>();
		bool find = true;
		numberOfZerosRemoved = 0;
		for (int i = 0; i < list.Count; i++)
		{
			float current = list[i];
			if (find)
			{
				if (current == 0)
				{
					numberOfZerosRemoved++;
				}
				else
				{
					find = false;
					if (numberOfZerosRemoved > 0)
					{
						numberOfZerosRemoved--;
						newList.Add(0);
						newList.Add(current);
					}
					else
					{
						newList.Add(current);
					}
				}
			}
			else
			{
				newList.Add(current);
			}
		}

		return newList;
	}
}
