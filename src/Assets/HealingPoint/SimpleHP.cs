/*
 * Holds an amount as a float numb times 1000 to the power degreeInt, with the same letter suffix
 * mapping as HealingPoint. The value constructors, Mult and Add all end in CarryCheck, which keeps
 * numb from 1 to below 1000 whenever degreeInt is above 0.
 */
using UnityEngine;
using System;

/// <summary>
///healing point( character = 'A' ) - ( number = 0 to 999.9 )
/// </summary>
public class SimpleHP
{
	private int degreeInt = 0;
	private float numb = 0;
	private string degree = String.Empty;

	#region constructors
	public SimpleHP()
	{
		this.degree = String.Empty;
		this.degreeInt = 0;
		this.numb = 0;
	}

	public SimpleHP(int value_)
	{
		this.numb = value_;
		this.degreeInt = 0;
		CarryCheck();
	}

	public SimpleHP(float value_, int degree_)
	{
		this.numb = value_;
		this.degreeInt = degree_;
		CarryCheck();
	}
	#endregion

	#region properties

	public int DegreeInt
	{
		get { return degreeInt; }
	}

	public float Numb
	{
		get { return numb;}
	}

	#endregion
	/// <summary>
	/// Changes this instance and returns it, so chaining does not make a copy.
	/// </summary>
	public SimpleHP Mult(int multiplier)
	{
		this.numb *= multiplier;
		CarryCheck();
		return this;
	}

	private void CarryCheck()
	{
		// e.g. 2500000 becomes 2.5 at degree 2; a zero at a raised degree steps degreeInt down to
		// 0.
		while (this.numb >= 1000)
		{
			numb *= 0.001f;
			degreeInt++;
		}
		while (this.numb < 1 && this.degreeInt != 0)
		{
			numb *= 1000;
			degreeInt--;
		}
		SetDegree();
	}

	public void Add(SimpleHP other)
	{
		// Degrees one apart are aligned by scaling with 0.001. If this is two or more degrees
		// above other, this stays unchanged; if it is two or more below, it takes other's value.
		if (this.degreeInt == other.degreeInt)
		{
			this.numb += other.numb;
		}
		else if ((this.degreeInt + 1) == other.degreeInt)
		{
			this.degreeInt++;
			this.numb *= 0.001f;
			this.numb += other.numb;
		}
		else if ((this.degreeInt) == other.degreeInt + 1)
		{
			this.numb += other.numb * 0.001f;
		}
		else if ((this.degreeInt + 1) < other.degreeInt)
		{
			this.degreeInt = other.degreeInt;
			this.numb = other.numb;
		}

		CarryCheck();
	}

	public override string ToString()
	{
		string returnStr = String.Empty;

		if (this.degreeInt == 0)
		{
			returnStr = ((int) this.numb).ToString();
		}
		else
		{
			returnStr = this.numb.ToString("N1") + this.degree;
		}

		return returnStr;
	}

	public SimpleHP Clone()
	{
		return new SimpleHP(this.numb, this.degreeInt);
	}

	private void SetDegree()
	{
		degree = String.Empty;
		if (this.degreeInt != 0)
		{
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
