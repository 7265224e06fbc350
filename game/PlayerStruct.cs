/*
 * Pairs a player name with a score, both held as strings.
 */
using UnityEngine;
using System;

[Serializable]
public struct PlayerStruct{
    public string name;
    public string score;

    public PlayerStruct(string n, string s){
        name = n;
        score = s;

    }
}
