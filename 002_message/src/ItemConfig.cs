/*
 * Indexes every item template from the game config by template id. Init must be called before any
 * lookup. A duplicate template id makes Dictionary.Add throw during Init.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemConfig 
{
    private Dictionary< int , ItemTemplate > mItems;
    public ItemConfig()
    {
        
    }

    public void Init( GameConfigData config )
    {
        mItems = new Dictionary< int, ItemTemplate >();
        foreach( ItemTemplate tmp in config.item_template.mItems )
        {
            mItems.Add( tmp.mTemplateId, tmp );
        }
    }

    /// <summary>
    /// When the id is missing, it logs an error with the id and returns null.
    /// </summary>
    public ItemTemplate GetItemTemplate( int template_id )
    {
        ItemTemplate ret = null;
        if ( mItems.TryGetValue( template_id , out ret ) )
        {
            return ret;
        }

        LogWrapper.LogError( "id : " +  template_id  + " 道具模板不存在" );
        return null;
    }

    /// <summary>
    /// Full scan that returns a new list on each call, possibly empty.
    /// </summary>
    public List< ItemTemplate > GetItemTemplateListByType( ItemType t )
    {
        List< ItemTemplate > ret = new List< ItemTemplate >();
        foreach( ItemTemplate tmp in mItems.Values )
        {
            if ( tmp.mType == t )
            {
                ret.Add( tmp );
            }
        }
        return ret;
    }
}
