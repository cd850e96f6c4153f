/*
 * Stores dynamic members in a dictionary keyed by their lowercased name, so `TRUC` and `truc` are
 * the same member. Setting always succeeds and overwrites. Reading an absent member returns false,
 * which makes a dynamic read throw.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Web.Script.Serialization;

namespace DiversDemos
{
	public class EtendableInsensibleALaCasse : DynamicObject
	{
		/// <summary>
		/// Only lowercase keys are reachable by member syntax, because every lookup lowercases the
		/// name first.
		/// </summary>
		public Dictionary<string, Object> DicoDObjets;

		public EtendableInsensibleALaCasse()
		{
			DicoDObjets = new Dictionary<string, object>();
		}

		public override bool TryGetMember(GetMemberBinder binder, out object resultat)
		{
			Object valeur;
			if (DicoDObjets.TryGetValue(binder.Name.ToLower(), out valeur))
			{
				resultat = valeur;
				return true;
			}
			resultat = null;
			return false;
		}

		public override bool TrySetMember(SetMemberBinder binder, object valeur)
		{
			DicoDObjets[binder.Name.ToLower()] = valeur;
			return true;
		}
	}
}
