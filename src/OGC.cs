/*
 * Gives the Open Graph action name for each kind of event, chosen by the current team in
 * TeamCentralControl. The two named teams differ only in Qualify, Highscore and Participate, and
 * any other team gets no_action for every property.
 */
using UnityEngine;

public class OGC
{
	/// <summary>
	/// Read on every property access, so a team change applies to the next lookup.
	/// </summary>
	private static Team T { get { return TeamCentralControl.Team; } }
	/// <summary>
	/// Fallback returned for any team that a switch does not list.
	/// </summary>
	private static string NA { get { return "no_action"; }}

	public static string Join { get { switch(T) {
		case Team.MELBEBEX: return "join";
		case Team.SLALRITO: return "join";
		default: return NA;
		}}}

	/// <summary>
	/// For example, Qualify gives qualify_for for MELBEBEX and qualify for SLALRITO.
	/// </summary>
	public static string Qualify { get { switch(T) {
		case Team.MELBEBEX: return "qualify_for";
		case Team.SLALRITO: return "qualify";
		default: return NA;
		}}}
	public static string Highscore { get { switch(T) { 
		case Team.MELBEBEX: return "get_highscore_in";
		case Team.SLALRITO: return "get_highscore";
		default: return NA;
		}}}
	public static string Play { get { switch(T) {
		case Team.MELBEBEX: return "play";
		case Team.SLALRITO: return "play";
		default: return NA;
		}}}
	public static string Participate { get { switch(T) {
		case Team.MELBEBEX: return "participate_in";
		case Team.SLALRITO: return "participate";
		default: return NA;
		}}}
	public static string Win { get { switch(T) {
		case Team.MELBEBEX: return "win";
		case Team.SLALRITO: return "win";
		default: return NA;
		}}}
	public static string Receive { get { switch(T) {
		case Team.MELBEBEX: return "receive";
		case Team.SLALRITO: return "receive";
		default: return NA;
		}}}
	public static string Advance { get { switch(T) {
		case Team.MELBEBEX: return "advance_to";
		case Team.SLALRITO: return "advance_to";
		default: return NA;
		}}}
	public static string Gain { get { switch(T) {
		case Team.MELBEBEX: return "gain";
		case Team.SLALRITO: return "gain";
		default: return NA;
		}}}
	public static string Unlock { get { switch(T) {
		case Team.MELBEBEX: return "unlock";
		case Team.SLALRITO: return "unlock";
		default: return NA;
		}}}

}
