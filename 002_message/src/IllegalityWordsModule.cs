/*
 * Takes the keyword list from the game config at construction and exposes that same list through
 * KeyWords; Start and UpdateModule do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class IllegalityWordsModule : GameModule,IIllegalityWords
{
    public IllegalityWordsModule( GameModuleManager modmgr,GameConfigData config ) : base( modmgr )
    {
        mKeyWords = config.illegality_words.mKeyWord;
    }
    
    private List<string> mKeyWords;

    public List<string> KeyWords
    {
        get
        {
            return mKeyWords;
        }
    }
    public override void Start ()
    {
  
    }
    
    public override void UpdateModule () 
    {
      
    }
}
