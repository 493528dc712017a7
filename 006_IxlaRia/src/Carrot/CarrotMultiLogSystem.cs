using System.Collections.Generic;
using UnityEngine;

namespace Carrot
{
	/// <summary>
	/// The debug overlay's list of logs: every attached log source, in the order attached.
	/// </summary>
	[AddComponentMenu ("Carrot/Cheats/Multi Log System")]
	public class CarrotMultiLogSystem : SingletonMonoBehaviour<CarrotMultiLogSystem>
	{
		private readonly List<CarrotLogSourceBase> Sources = new List<CarrotLogSourceBase>();

		public List<CarrotLogSourceBase> LogSources
		{
			get
			{
				return Sources;
			}
		}

		public void Add(CarrotLogSourceBase source)
		{
			if (!Sources.Contains(source))
			{
				Sources.Add(source);
			}
		}

		public void Remove(CarrotLogSourceBase source)
		{
			Sources.Remove(source);
		}

		public CarrotLogSourceBase Find(string name)
		{
			return Sources.Find(source => source.Name == name);
		}
	}
}
