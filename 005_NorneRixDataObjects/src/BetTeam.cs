/*
 * Represents one team in a bet: the bet it belongs to, its side, its win or loss status, its
 * members and its prize contents. The constructor starts both lists empty, and ToString lists the
 * members using their own text.
 */
using System;
using System.Collections.Generic;


// ReSharper disable once CheckNamespace

namespace NorneRix.DataObjects
{
	public class BetTeam : IdentityDataObject
	{
		public string BetId { get; set; }
		public BetTeamSide Side { get; set; }
		public BetTeamStatus Status { get; set; }
		public List<BetMember> Members { get; set; }
		public List<Content> Prizes { get; set; }

		public BetTeam()
		{
			Members = new List<BetMember>();
			Prizes = new List<Content>();
		}

		public override string ToString()
		{
			var m = String.Empty;
			// Members can be set to null after construction, so this check keeps String.Join from
			// being called on null and prints an empty member list instead.
			if (Members != null)
			{
				m = String.Join(";", Members);
			}

			return String.Format("{0}, Side : {1}, Status : {2}, Members: [{3}]", base.ToString(), Side, Status, m);
		}
	}
}
