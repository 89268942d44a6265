/*
 * Stores an amount as base-1000 slots in values, lowest slot first, with degreeInt marking the top
 * slot in use and degree holding its letter suffix. Add and Subtract take SimpleHP amounts and
 * split each into an integer part for the slot at its degree and thousandths for the slot below.
 * Add pushes overflow upward through CarryCheck. Subtract runs only after IsBiggerOrEqualThan
 * passes and borrows from higher slots. Each change of degreeInt is followed by SetDegree before
 * the method returns, so ToString shows the matching suffix.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HealingPoint
{
	private string degree = String.Empty;
	private List<int> values = new List<int>();

	private int degreeInt = 0;

	public HealingPoint()
	{
		values.Add(0);
	}

	/// <summary>
	/// Splits hp into base-1000 slots, e.g. 1234567 gives values [567, 234, 1] and degreeInt 2, and
	/// 0 gives [0].
	/// </summary>
	public HealingPoint(int hp)
	{
		this.degreeInt = -1;
		while (true)
		{
			this.degreeInt++;
			values.Add(hp % 1000);
			hp /= 1000;
			
			if (hp == 0)
			{
				SetDegree();
				return;
			}
		}
	}

	public HealingPoint(int[] arr)
	{
		for (int i = 0; i < arr.Length; i++)
		{
			values.Add(arr[i]);
			if (arr[i] != 0)
			{
				this.degreeInt = i;
			}
		}
		
		SetDegree();
	}

	public int DegreeInt
	{
		get { return degreeInt; }
	}

	public List<int> Values
	{
		get { return values; }
	}

	public void Add(SimpleHP other)
	{
		int others_numb = (int)other.Numb;
		// Thousandths of the fraction go to the slot below, e.g. Numb 1.5 gives 500; the float
		// product is truncated.
		int others_sub = (int)((other.Numb - others_numb) * 1000); 
		int others_degree = other.DegreeInt;

		if (others_degree > (values.Count - 1))
		{
			for (int i = (values.Count-1); i < others_degree; i++)
			{
				values.Add(0);
			}
		}

		//degree refreshing
		if (others_degree > this.degreeInt)
		{
			this.degreeInt = others_degree;
			SetDegree();
		}

		values[others_degree] += others_numb;

		if (others_degree > 0)
		{
			this.values[others_degree - 1] += others_sub;
			CarryCheck(others_degree - 1);
		}
		// Needed when the lower slot had no carry or does not exist; a carry from the lower slot
		// has already recursed through this index.
		CarryCheck(others_degree);
	}

	public bool IsBiggerOrEqualThan(SimpleHP other)
	{
		int others_numb = (int)other.Numb;
		int others_sub = (int)((other.Numb - others_numb) * 1000); 
		
		// Compares only the top slot and the one below it against other's integer and thousandths
		// parts; lower slots are ignored.
		if (this.degreeInt == other.DegreeInt)
		{
			if (this.values[this.degreeInt] == others_numb)
			{
				if (this.degreeInt > 0)
				{
					if (this.values[this.degreeInt - 1] >= others_sub)
					{
						return true;
					}
					return false;
				}
				return true;
			}
			else if (this.values[this.degreeInt] > others_numb)
			{
				return true;
			}
			return false;
		}
		else if (this.degreeInt > other.DegreeInt)
		{
			return true;
		}
		return false;
	}

	public bool Subtract(SimpleHP other)
	{
		if (IsBiggerOrEqualThan(other))
		{
			SubtractWithoutCheck(other);
			return true;
		}
		return false;
	}

	private void SubtractWithoutCheck(SimpleHP other)
	{
		int others_numb = (int)other.Numb;
		int others_sub = (int)((other.Numb - others_numb) * 1000); 

		values[other.DegreeInt] -= others_numb; 

		if (other.DegreeInt > 0)
		{
			values[other.DegreeInt - 1] -= others_sub;

			if (values[other.DegreeInt - 1] < 0)
			{
				values[other.DegreeInt]--;
				values[other.DegreeInt - 1] += 1000; 
			}
		}

		// Carries a negative slot's borrow upward, e.g. [0, 0, 1] minus 0.5 at degree 1 ends as
		// [500, 999, 0] with degreeInt 1.
		for (int i = other.DegreeInt; values[i] < 0; i++)
		{
			values[i+1]--;
			values[i] += 1000;
		}

		while (this.degreeInt > 0 && values[this.degreeInt] == 0)
		{
			this.degreeInt--;
		}

		SetDegree();
	}

	/// <summary>
	/// carry check. and don't call this method directly!
	/// </summary>
	private void CarryCheck(int index)
	{
		// e.g. 1500 keeps 500 here and adds 1 to the next slot, appending that slot if values is
		// too short.
		int carry = values[index] / 1000;

		if (carry == 0)
		{
			return;
		}

		this.values[index] -= (carry * 1000);

		if ((index + 1) > (values.Count-1))
		{
			values.Add(carry);
		}
		else
		{
			values[index+1] += carry;
		}

		if (index + 1 > this.degreeInt)
		{
			this.degreeInt = index + 1;
			SetDegree();
		}
		
		CarryCheck(index + 1);
	}

	public override string ToString()
	{
		string returnStr = values[this.degreeInt].ToString();

		if (this.degreeInt > 0)
		{
			// Adds the hundreds digit of the slot below, so [567, 234, 1] prints 1.2B.
			returnStr += "." + values[this.degreeInt - 1] / 100;
		}
		
		returnStr += degree;

		return returnStr;
	}

	private void SetDegree()
	{
		degree = String.Empty;
		if (this.degreeInt != 0)
		{
			// Degrees 1 to 26 give A to Z, 27 gives AA and 28 gives AB; degree 702 and above give
			// ZZ.
			int leftCharIndex = (this.degreeInt - 1) / 26 - 1;
			int rightCharIndex = (this.degreeInt - 1) % 26;

			if (leftCharIndex > 25)
			{
				leftCharIndex = 25;
				rightCharIndex = 25;
			}

			char leftChar = Convert.ToChar(leftCharIndex + 65);
			char rightChar = Convert.ToChar(rightCharIndex + 65);

			if (leftCharIndex >= 0)
			{
				degree += leftChar;
			}
			
			degree += rightChar;
		}
	}
}
