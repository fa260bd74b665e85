/*
 * Holds six serialized piece names for each letter A to Z. LoadUtility.LoadName chooses the array
 * by letter and returns the entry at the piece index, and GameManager finds this component by the
 * PeiceNames tag.
 */
using UnityEngine;

public class PeiceNames : MonoBehaviour 
{
	public string[] A = new string[6];
	public string[] B = new string[6];
	public string[] C = new string[6];
	public string[] D = new string[6];
	public string[] E = new string[6];
	public string[] F = new string[6];
	public string[] G = new string[6];
	public string[] H = new string[6];
	public string[] I = new string[6];
	public string[] J = new string[6];
	public string[] K = new string[6];
	public string[] L = new string[6];
	public string[] M = new string[6];
	public string[] N = new string[6];
	public string[] O = new string[6];
	public string[] P = new string[6];
	public string[] Q = new string[6];
	public string[] R = new string[6];
	public string[] S = new string[6];
	public string[] T = new string[6];
	public string[] U = new string[6];
	public string[] V = new string[6];
	public string[] W = new string[6];
	public string[] X = new string[6];
	public string[] Y = new string[6];
	public string[] Z = new string[6];
	
};
