/*
 * Holds an id, title, description and Sprite image as one serializable record.
 */
using System;
using UnityEngine;

using System.Xml.Serialization;

[Serializable]
public class Artefact
{
    public Int32 Id;
    public String Title;
    public String Description;
    public Sprite Image;
}
