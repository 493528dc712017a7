/*
 * Wraps an Animator parameter name and lazily caches its Animator.StringToHash value, using -1 to
 * mean the hash has not been computed yet. Strings convert to it implicitly, and
 * CardBackAnimatorParameters holds two shared instances.
 */
using UnityEngine;
using System;

public class AnimationParameter
{
	private string NameInternal;
	private int Hash = -1;

	public string Name 
	{ 
		get
		{
			return NameInternal;
		}
		set
		{
			NameInternal = value;
			// Clears the cached hash so that the next read of Id hashes the new name.
			Hash = -1;
		}
	}

	public int Id
	{
		get
		{
			if ( Hash == -1 )
			{
				Hash = Animator.StringToHash( NameInternal );
			}
			
			return Hash;
		}
	}

    public static implicit operator AnimationParameter(String name)
    {
        var parameter = new AnimationParameter();
        parameter.Name = name;
        return parameter;
    }

	public override string ToString()
	{
		return GetType().Name + ", Name: " + Name;
	}
}

public class CardBackAnimatorParameters
{
	public static AnimationParameter RevealTrigger = new AnimationParameter { Name = "RevealTrigger" };
	public static AnimationParameter InHandState = new AnimationParameter { Name = "CardBack_Hidden" };
}
