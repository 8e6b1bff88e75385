/*
 * Describes service endpoints as plain data. An EndpointDescription holds an endpoint string, its
 * parameter descriptions and its return type. Each ObjectDescription records a name, a type name
 * and, for types whose full name starts with SybeVan, the public fields and properties marked
 * DataMember, found by reflection and described recursively. Both types order themselves by
 * comparing their ToString text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Runtime.Versioning;
using System.Security;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;

using SybeVan.ImageManager.Interface.Cloud;

/// <summary>
/// Any serialized object coming back from the agent will be this type since the client app can't know about the agent's types.
/// </summary>
public class EndpointDescription : IComparable
{
    public string Endpoint;
    public List<ObjectDescription> Parameters;
    public ObjectDescription ReturnType;

    /// <summary>
    /// Joins the parts with newlines, and each parameter prints only its ObjectName. For example,
    /// endpoint Get with parameters id and name returning Result gives Get, then id, name, then
    /// Result. A null Parameters list leaves the middle line empty.
    /// </summary>
    public override string ToString()
    {
        return Endpoint + "\n" + ( Parameters == null ? null : string.Join( ", ", Parameters ) ) + "\n" + ReturnType;
    }

    public int CompareTo( object obj )
    {
        return ToString().CompareTo( obj.ToString() );
    }
}
[DataContract]
public class ObjectDescription : IComparable
{
    [DataMember]
    public string ObjectName;

    [DataMember]
    public string ObjectType;

    [DataMember]
    public List<ObjectDescription> Members;

    public override string ToString()
    {
        return ObjectName;
    }
    public int CompareTo( object obj )
    {
        return this.ToString().CompareTo( obj.ToString() );
    }

    /// <summary>
    /// Describes members recursively by default; passing recurse as false records only the name and
    /// type and leaves Members empty.
    /// </summary>
    public ObjectDescription( String objectName, String objectType )
        : this( objectName, objectType, true )
    {
    }

    public ObjectDescription( string objectName, string objectType, bool recurse )
        : this( objectName, objectType, recurse, new List<string>() )
    {
    }

    /// <param name="described">The types whose members are being described, outermost first: one met again is not described again.</param>
    private ObjectDescription( string objectName, string objectType, bool recurse, List<string> described )
    {
        ObjectName = objectName;
        ObjectType = objectType;
        Members = new List<ObjectDescription>();
        // Only type names starting with SybeVan are looked up and expanded. Any other type,
        // including a generic list of SybeVan types, whose name starts with System, keeps an empty
        // Members list.
        if( objectType.StartsWith( "SybeVan" )
        )
        {
            if( recurse )
            {
                // described holds the chain of types currently being expanded. A member whose type
                // is already on the chain is added without recursion, which stops a type that
                // contains itself from recursing forever.
                described.Add( objectType );
                Type myType = Type.GetType( objectType );
                // GetMembers with no flags returns only public members, so private fields marked
                // DataMember are never described.
                foreach( MemberInfo mi in myType.GetMembers() )
                {
                    if( mi.MemberType == MemberTypes.Field || mi.MemberType == MemberTypes.Property )
                    {
                        bool found = false;
                        foreach( object o in mi.GetCustomAttributes( false ) )
                        {
                            if( o is DataMemberAttribute )
                            {
                                found = true;
                            }
                        }
                        if( found == true )
                        {
                            string name = string.Empty;
                            if( mi is PropertyInfo )
                            {
                                name = ( ( PropertyInfo )mi ).PropertyType.ToString();
                            }
                            else if( mi is FieldInfo )
                            {
                                name = ( ( FieldInfo )mi ).FieldType.ToString();
                            }
                            else
                            {
                                throw new ApplicationException( "Impossible" );
                            }
                            if( described.Contains( name ) )
                            {
                                Members.Add( new ObjectDescription( mi.Name, name, false ) );
                            }
                            else
                            {
                                Members.Add( new ObjectDescription( mi.Name, name, true, described ) );
                            }
                        }
                    }
                }
                // Removing the type on the way out limits the guard to the current path, so two
                // sibling members of the same type are each described in full.
                described.Remove( objectType );
            }
        }
    }
}
