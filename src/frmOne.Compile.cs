/*
 * Implements the project's build actions: producing the generated sources, resource and
 * environment files, running the external compile batch file, and launching the simulator, upload
 * and MyKManager tools. GenerateAndCompileProcedure drives the sequence: it saves the project XML,
 * checks the configured I/O against the device's channel counts, writes the resource file, runs
 * Conversion, writes any enabled gateway template outputs, and finally writes the environment
 * batch file and runs the compile batch. Everything reads from the shared mcxData model and the
 * m_CurrentCompilePath folder, preferring a BIN subfolder when it exists. GetLevelPermissions maps
 * the user code to a numeric level, which ApplyUserPermissions then uses to enable or hide menu
 * items, so the first must run before the second.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;


namespace MCXShape
{
  public partial class frmOne : Form
  {
    /// <summary>
    /// Returns early at each point where it shows a warning or the user cancels, so later outputs
    /// are written only if every earlier step passed.
    /// </summary>
    private void GenerateAndCompileProcedure()
    {
      // A project whose MenuList holds at most one entry counts as empty, and nothing is saved or
      // generated for it.
      if( mcxData.MenuList.Count <= 1 )
      {
        MessageBox.Show("No valid project!", "Attention",
          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      SaveXmlFile();

      // The six flags are cleared on every run because they are fields; values left over from a
      // previous compile would otherwise reach frmResult.
      m_IOCheckAI1 = false;
      m_IOCheckAI2 = false;
      m_IOCheckAO1 = false;
      m_IOCheckAO2 = false;
      m_IOCheckDI = false;
      m_IOCheckDO = false;

      int count = 0;

      // count is the 1-based position of the channel. With m_numTotAI = 4 and six entries, entries
      // 5 and 6 set AI1 unless their TypeCode is "NO". Entries 1 to 4 set AI2 when
      // AnalogInputTypeVerify returns 0 for that position.
      foreach( AnalogInputConfig ac in mcxData.AnalogInputInstance.AIConfigList )
      {
        count++;
        if( count > m_numTotAI && ac.TypeCode != "NO" )
        {
          m_IOCheckAI1 = true;
        }

        if( count <= m_numTotAI && AnalogInputTypeVerify( count, ac.TypeCode ) == 0 )
        {
          m_IOCheckAI2 = true;
        }
      }

      count = 0;

      // Applies the same positional check to analog outputs, using m_numTotAO and
      // AnalogOutputTypeVerify.
      foreach( AnalogOutputConfig ao in mcxData.AnalogOutputInstance.AOConfigList )
      {
        count++;
        if( count > m_numTotAO && ao.TypeCode != "NO" )
        {
          m_IOCheckAO1 = true;
        }

        if( count <= m_numTotAO && AnalogOutputTypeVerify( count, ao.TypeCode ) == 0 )
        {
          m_IOCheckAO2 = true;
        }
      }

      count = 0;

      // For digital inputs, only entries past m_numTotDI are checked. Any VariableName other than
      // the first DIFunctionList entry's FunctionDefine sets the flag. Because && short-circuits,
      // DIFunctionList[0] is read only for those excess entries.
      foreach( DigitalIOConfig digConfig in mcxData.DigitalInputInstance.DIConfigList )
      {
        count++;
        if( count > m_numTotDI && digConfig.VariableName != mcxData.DigitalInputInstance.DIFunctionList[0].FunctionDefine )
        {
          m_IOCheckDI = true;
        }
      }

      count = 0;

      foreach( DigitalIOConfig digConfig in mcxData.DigitalOutputInstance.DOConfigList )
      {
        count++;
        if( count > m_numTotDO && digConfig.VariableName != mcxData.DigitalOutputInstance.DOFunctionList[0].FunctionDefine )
        {
          m_IOCheckDO = true;
        }
      }


      // The result dialog appears only when some flag is set. Cancel aborts the whole build, while
      // any other result continues with generation.
      if( m_IOCheckAI1 || m_IOCheckAI2 || m_IOCheckAO1 || m_IOCheckAO2 || m_IOCheckDI || m_IOCheckDO )
      {
        frmResult frmresult = new frmResult( m_IOCheckAI1, m_IOCheckAI2, m_IOCheckAO1, m_IOCheckAO2, m_IOCheckDI, m_IOCheckDO );

        DialogResult result = frmresult.ShowDialog(this);

        if( result == DialogResult.Cancel )
          return;
      }

      // The resource file is written before the conversion folder is checked, so it is still
      // produced when the build stops at that check.
      SaveCompileResourceFile();

      Conversion conversion = new Conversion();

      conversion.IsMultiLanguages = IsMultilanguageForCompiling();

      conversion.LanguageIndex = comboBoxLanguages.SelectedIndex;

      string conversionPath = string.Empty;

      // Prefers the BIN subfolder and falls back to the compile folder itself. The build stops
      // only when neither exists.
      conversionPath = m_CurrentCompilePath + "\\BIN";

      if( !DirectoryExist( conversionPath ) )
      {
        conversionPath = m_CurrentCompilePath;
      }

      if( !DirectoryExist( conversionPath ) )
      {
        MessageBox.Show("The folder "+conversionPath+" does not exist!", "Attention",
          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      conversion.ConversionPath = conversionPath;

      // These assignments make conversion.ConversionType and ConversionSubtype equal mcxData's
      // values, so the template blocks below get the same result whichever of the two they read.
      conversion.ConversionType = mcxData.ApplicationType;
      conversion.ConversionSubtype = mcxData.ApplicationSubtype;
      conversion.MultilanguagesConversionType = mcxData.MultilanguagesConversionType;

      conversion.ConversionA( mcxData, AITypeList, AOTypeList );

      // Captures the thread culture so it can be put back after the template generators below have
      // run.
      System.Globalization.CultureInfo oldCI = System.Threading.Thread.CurrentThread.CurrentCulture;

      bool uflag = false;

      string configfilename = m_CurrentCompilePath + "\\GatewayTemplateConfig.xml";

      // When GatewayTemplateConfig.xml exists in the compile folder, every template loads its
      // Config from that file. Otherwise each one takes GetGatewayTemplateClass().
      if( UsefulFunctions.FileExist( configfilename ) )
      {
        uflag = true;
      }

      // NetBiter File Generation
      if( mcxData.GatewayData.EnableNetBiterFileSaving || mcxData.GatewayData.EnableCanRs485FileSaving )
      {
        NetBiterTemplate nbt = new NetBiterTemplate();

        if( uflag )
        {
          nbt.Config = (NetBiterTemplate.NetBiterTemplateConfig)Utils.LoadXMLParams( configfilename, nbt.Config );
        }
        else
        {
          nbt.Config = GetGatewayTemplateClass();
        }

        // Packing is the inverse of the NotCompactedNetBiterFile setting.
        nbt.Pack = !mcxData.GatewayData.NotCompactedNetBiterFile;

        // TranslatePaScale is true only for ApplicationType 2 with subtype 0. The other template
        // blocks use the same test.
        nbt.TranslatePaScale = (mcxData.ApplicationType == 2) && (mcxData.ApplicationSubtype == 0);

        DirectoryManager( m_CurrentCompilePath + "\\NetBiter" );

        DirectoryManager( m_CurrentCompilePath + "\\CAN_RS485" );


        nbt.SaveToXml( mcxData, m_CurrentCompilePath, mcxData.AppName + "_NetBiter.xml", string.Empty );

        if( !mcxData.GatewayData.EnableNetBiterFileSaving )
        {
          KillFile( m_CurrentCompilePath + "\\NetBiter\\" + mcxData.AppName + "_NetBiter.xml" );
        }

        if( !mcxData.GatewayData.EnableCanRs485FileSaving )
        {
          KillFile( m_CurrentCompilePath + "\\CAN_RS485\\AGF_ADDRESS.c" );
        }
      }

      // LonWorks File Generation
      if( mcxData.GatewayData.EnableLonWorksFileSaving )
      {
        LonWorksTemplate ltw = new LonWorksTemplate();

        if( uflag )
        {
          ltw.Config = (NetBiterTemplate.NetBiterTemplateConfig)Utils.LoadXMLParams( configfilename, ltw.Config );
        }
        else
        {
          ltw.Config = GetGatewayTemplateClass();
        }

        ltw.TranslatePaScale = (conversion.ConversionType == 2) && (conversion.ConversionSubtype == 0);

        DirectoryManager( m_CurrentCompilePath + "\\LonWorks" );

        ltw.SaveToLonWorks( mcxData, m_CurrentCompilePath + "\\LonWorks\\config.csv" );
      }


      // BACnet File Generation
      if( mcxData.GatewayData.EnableBACnetFileSaving )
      {
        BACnetTemplate bct = new BACnetTemplate();

        if( uflag )
        {
          bct.Config = (NetBiterTemplate.NetBiterTemplateConfig)Utils.LoadXMLParams( configfilename, bct.Config );
        }
        else
        {
          bct.Config = GetGatewayTemplateClass();
        }

        bct.TranslatePaScale = (conversion.ConversionType == 2) && (conversion.ConversionSubtype == 0);

        DirectoryManager( m_CurrentCompilePath + "\\BACnet" );

        bct.SaveToBACnet( mcxData, m_CurrentCompilePath + "\\BACnet\\config.csv" );
      }

      // eWON File Generation
      if( mcxData.GatewayData.EnableEWONFileSaving )
      {
        eWonTemplate ewtp = new eWonTemplate();

        if( uflag )
        {
          ewtp.Config = (NetBiterTemplate.NetBiterTemplateConfig)Utils.LoadXMLParams( configfilename, ewtp.Config );
        }
        else
        {
          ewtp.Config = GetGatewayTemplateClass();
        }

        ewtp.TranslatePaScale = (conversion.ConversionType == 2) && (conversion.ConversionSubtype == 0);

        DirectoryManager( m_CurrentCompilePath + "\\eWon" );

        ewtp.SaveToeWon( mcxData, m_CurrentCompilePath + "\\eWon" );
      }


      // MCX-Web File Generation
      if( mcxData.GatewayData.EnableWebFileSaving )
      {
        MCXWebTemplate mcxwtp = new MCXWebTemplate();

        if( uflag )
        {
          mcxwtp.Config = (NetBiterTemplate.NetBiterTemplateConfig)Utils.LoadXMLParams( configfilename, mcxwtp.Config );
        }
        else
        {
          mcxwtp.Config = GetGatewayTemplateClass();
        }

        mcxwtp.TranslatePaScale = (mcxData.ApplicationType == 2) && (mcxData.ApplicationSubtype == 0);

        DirectoryManager( m_CurrentCompilePath + "\\MCXWeb\\apps" );

        mcxwtp.SaveMCXWeb( mcxData, m_CurrentCompilePath + "\\MCXWeb\\apps", mcxData.AppName + ".tem",
          string.Empty );
      }

      // EDF File Generation
      if( mcxData.GatewayData.EnableEdfFileSaving )
      {
        EDFTemplate edftp = new EDFTemplate();

        if( uflag )
        {
          edftp.Config = (NetBiterTemplate.NetBiterTemplateConfig)Utils.LoadXMLParams( configfilename, edftp.Config );
        }
        else
        {
          edftp.Config = GetGatewayTemplateClass();
        }

        edftp.TranslatePaScale = (mcxData.ApplicationType == 2) && (mcxData.ApplicationSubtype == 0);

        DirectoryManager( m_CurrentCompilePath + "\\ADAP-KOOL\\edf" );

        int er = edftp.SaveToEDF( mcxData, m_CurrentCompilePath + "\\ADAP-KOOL\\edf" );
        if( er < 0 )
        {
          MessageBox.Show("EDF generation error!", "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

      }

      // Restores the culture captured before the gateway templates ran.
      System.Threading.Thread.CurrentThread.CurrentCulture = oldCI;

      // An empty batch file name in the options makes the procedure generate files only, without
      // compiling.
      if( m_OptionsCompileBatchFileName == string.Empty )
        return;


      Process myProcess = new Process();

      // The environment file is written before the batch file's existence is checked, so it exists
      // even when the compile cannot start.
      SaveSetEnviromentFile();

      // Start the batch file
      if( !UsefulFunctions.FileExist( m_CurrentCompilePath + "\\" + m_OptionsCompileBatchFileName ) )
      {
        MessageBox.Show("The file "+ m_CurrentCompilePath + "\\" + m_OptionsCompileBatchFileName +" does not exist!",
          "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        return;
      }

      // The batch file runs directly with the compile folder as working directory, so relative
      // paths inside it resolve there.
      myProcess.StartInfo.UseShellExecute = false;
      myProcess.StartInfo.FileName = m_CurrentCompilePath + "\\" + m_OptionsCompileBatchFileName;
      myProcess.StartInfo.WorkingDirectory = m_CurrentCompilePath;

      try
      {
        myProcess.Start();
        // Waits up to 300000 ms, which is five minutes. The result check runs after the wait ends,
        // whether or not the process has exited.
        myProcess.WaitForExit( 300000 );
        CheckCompileResult checkCompile = new CheckCompileResult();
        checkCompile.CheckCompileResultProcedure( m_CurrentCompilePath, mcxData.CompileData.MainAppName, mcxData.CompileData.UserInterfaceName,
          comboBoxMcxModel.Text, m_DeviceSettingList );
      }
      catch( Exception ex )
      {
        // Any exception from starting the process or checking the result is shown as a warning
        // rather than propagated to the UI event.
        MessageBox.Show(ex.Message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }

    }

    /// <summary>
    /// The button and the toolbar item both run the same procedure.
    /// </summary>
    private void btnSaveToC_Click(object sender, EventArgs e)
    {
      GenerateAndCompileProcedure();
    }

    private void toolStripButtonCompile_Click(object sender, EventArgs e)
    {
      GenerateAndCompileProcedure();
    }

    /// <summary>
    /// Starts Simulator.bat from the compile folder without waiting for it. It uses the same
    /// empty-project guard as the compile procedure.
    /// </summary>
    private void btn_Simulator_Click(object sender, EventArgs e)
    {
      if( mcxData.MenuList.Count <= 1 )
      {
        MessageBox.Show("No valid project!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      ProcessStartInfo startInfo = new ProcessStartInfo();

      startInfo.WorkingDirectory = m_CurrentCompilePath;

      startInfo.FileName = m_CurrentCompilePath + "\\Simulator.bat";

      if( !UsefulFunctions.FileExist( startInfo.FileName ) )
      {
        MessageBox.Show("The file "+ startInfo.FileName +" does not exist!",
          "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        return;
      }

      Process.Start( startInfo );
    }

    /// <summary>
    /// Starts Upload.bat from the compile folder without waiting. Nothing is generated or compiled
    /// first, so it uses whatever output is already there.
    /// </summary>
    private void btn_Upload_Click(object sender, EventArgs e)
    {
      if( mcxData.MenuList.Count <= 1 )
      {
        MessageBox.Show("No valid project!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }


      ProcessStartInfo startInfo = new ProcessStartInfo();

      startInfo.WorkingDirectory = m_CurrentCompilePath;

      startInfo.FileName = m_CurrentCompilePath + "\\Upload.bat";
      
      if( !UsefulFunctions.FileExist( startInfo.FileName ) )
      {
        MessageBox.Show("The file "+ startInfo.FileName +" does not exist!",
          "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        return;
      }

      Process.Start( startInfo );
    }


    /// <summary>
    /// Runs MyKManager.exe from the work directory to import the MyK files. Its working directory
    /// is the compile folder.
    /// </summary>
    private void btn_Myk_Click(object sender, EventArgs e)
    {
      if( mcxData.MenuList.Count <= 1 )
      {
        MessageBox.Show("No valid project!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }


      Process myProcess = new Process();

      myProcess.StartInfo.UseShellExecute = false;
      myProcess.StartInfo.FileName = m_CurrentWorkDirectory + "\\MyKManager.exe";

      myProcess.StartInfo.WorkingDirectory = m_CurrentCompilePath;

      // A null or blank path is replaced by the default and stored back in mcxData, so the project
      // keeps that default afterwards.
      if( (mcxData.MyKFilesPath == null) || (mcxData.MyKFilesPath.Trim() == string.Empty) )
      {
        mcxData.MyKFilesPath = "0:/MyKFiles";
      }

      // The path is appended to the arguments without added quotes.
      myProcess.StartInfo.Arguments = "-import MyKFiles " + mcxData.MyKFilesPath;

      try
      {
        myProcess.Start();
        myProcess.WaitForExit( 300000 );
        // A non-zero exit code is shown as an error, and zero is treated as success.
        if( myProcess.ExitCode != 0 )
        {
          MessageBox.Show("Error in Copy Procedure! Error Code = " + myProcess.ExitCode.ToString(), 
            "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
      }
      catch( Exception ex )
      {
        MessageBox.Show(ex.Message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }

    }

    /// <summary>
    /// Writes AGF_SetEnv.bat as plain "set NAME=value" lines. It goes to BIN when that folder
    /// exists, otherwise to the compile folder, the same folder Conversion uses.
    /// </summary>
    private void SaveSetEnviromentFile()
    {
      string pathName = string.Empty;

      pathName = m_CurrentCompilePath + "\\BIN";

      if( !DirectoryExist( pathName ) )
      {
        pathName = m_CurrentCompilePath;
      }

      pathName += "\\AGF_SetEnv.bat";

      using( StreamWriter sw = new StreamWriter( pathName ) )
      {
        string strOut = string.Empty;

        sw.WriteLine("");
        sw.WriteLine("");


        int count = 0;

        // In multilanguage mode, each checked language gets its 1-based position in the full
        // LanguageList, so the numbers can have gaps. With [EN unchecked, IT checked, CN checked]
        // the lines are LANGUAGE_IT=2 and LANGUAGE_CN=3, and MULTILANGUAGE is set to 2, the number
        // of checked languages.
        if( mcxData.Multilanguages )
        {
          for(int i = 0; i < mcxData.LanguageList.Count; i++ )
          {
            if(mcxData.LanguageList[i].Checked)
            {
              strOut = "set LANGUAGE_" + mcxData.LanguageList[i].Code + "=" + (i + 1).ToString();
              sw.WriteLine( strOut );

              count++;
            }
          }

          sw.WriteLine("");

          strOut = "set MULTILANGUAGE=" + count.ToString();
          sw.WriteLine( strOut );

          strOut = "set MULTILANGUAGE_TYPE=" + mcxData.MultilanguagesConversionType.ToString();
          sw.WriteLine( strOut );
        }
        else
        {
          // In single-language mode, only the selected language is written. SelectedLanguage
          // indexes LanguageList directly, so it must be a valid index. MULTILANGUAGE is 0.
          strOut = "set LANGUAGE_" + mcxData.LanguageList[mcxData.SelectedLanguage].Code + "=" + ( mcxData.SelectedLanguage + 1 ).ToString();


          sw.WriteLine( strOut );

          sw.WriteLine("");

          strOut = "set MULTILANGUAGE=0";
          sw.WriteLine( strOut );

        }

        sw.WriteLine("");
        sw.WriteLine("");

        string sval;

        // Only enabled defines are written. A null Value produces "set NAME=" with nothing after
        // the equals sign.
        foreach( DefineElement define in mcxData.DefineList )
        {
          if( define.Enabled )
          {
            sval = string.Empty;

            if( define.Value != null )
              sval = define.Value;

            strOut = "set " + define.Name + "=" + sval;

            sw.WriteLine( strOut );
          }
        }

        sw.WriteLine("");

        // Model and expansion are copied as they are from mcxData.
        strOut = "set UsedModel=" + mcxData.MCXModel;
        sw.WriteLine( strOut );

        strOut = "set UsedExpansion=" + mcxData.MCXExpansion;
        sw.WriteLine( strOut );

        sw.WriteLine("");
        sw.WriteLine("");
      }
    }

    /// <summary>
    /// Writes AGF_Package.rc, the XML resource list naming the app, UI and graph objects and each
    /// language's text file and fonts. It goes to BIN when that folder exists, otherwise to the
    /// compile folder.
    /// </summary>
    private void SaveCompileResourceFile()
    {
      string pathName = string.Empty;

      // Despite its name, tab5sp holds four spaces and serves as one indent level.
      string tab5sp = "    ";

      pathName = m_CurrentCompilePath + "\\BIN";

      if( !DirectoryExist( pathName ) )
      {
        pathName = m_CurrentCompilePath;
      }

      pathName += "\\AGF_Package.rc";

      using( StreamWriter sw = new StreamWriter( pathName ) )
      {
        sw.WriteLine("<resources>");
        sw.WriteLine("");

        // The font_list block is written only when a language with code "CN" exists and is
        // checked.
        int chindex = mcxData.LanguageList.FindIndex(
            delegate( LanguageElement item ) { return item.Code == "CN"; } )
          ;

        if( ( chindex >= 0 ) && mcxData.LanguageList[chindex].Checked )
        {
          sw.WriteLine(tab5sp + "<font_list>");
          sw.WriteLine(tab5sp + tab5sp + "<!-- Add two already compiled font files -->");
          sw.WriteLine(tab5sp + tab5sp + "<font id=\"0\" font_bin=\"font0.bin\" />");
          sw.WriteLine(tab5sp + tab5sp + "<font id=\"1\" font_bin=\"font1.bin\" />");
          sw.WriteLine("");
          sw.WriteLine(tab5sp + tab5sp + "<!-- Add one new font file created from TrueType font (could be chinese) -->");
          sw.WriteLine(tab5sp + tab5sp + "<font id=\"2\" chars_file=\"font_CN_used.def\" name=\"Courier New\" size=\"10\"  width=\"16\"  height=\"16\" />");
          sw.WriteLine(tab5sp + "</font_list>");
          sw.WriteLine("");
        }

        sw.WriteLine(tab5sp + "<package>");
        sw.WriteLine("");

        string mainAppName = string.Empty;

        // A null or empty MainAppName defaults to "main", and a null or empty UserInterfaceName
        // defaults to "useri". The ".o" suffix is added below.
        if( (mcxData.CompileData.MainAppName == null) || (mcxData.CompileData.MainAppName == string.Empty) )
        {
          mainAppName = "main";
        }
        else
        {
          mainAppName = mcxData.CompileData.MainAppName;
        }

        string userInterfaceName = string.Empty;

        if( (mcxData.CompileData.UserInterfaceName == null) || (mcxData.CompileData.UserInterfaceName == string.Empty) )
        {
          userInterfaceName = "useri";
        }
        else
        {
          userInterfaceName = mcxData.CompileData.UserInterfaceName;
        }

        sw.WriteLine(tab5sp + tab5sp + "<app file_name=\""+ mainAppName +".o\" />");
        sw.WriteLine(tab5sp + tab5sp + "<ui  file_name=\""+ userInterfaceName +".o\" />");
        sw.WriteLine(tab5sp + tab5sp + "<grp file_name=\"graph.bin\" />");
        sw.WriteLine("");

        int indexa = -1;
        int indexc = -1;

        // indexc records the first checked language. indexa records the selected language, but
        // only if that language is checked.
        for(int i = 0; i < mcxData.LanguageList.Count; i++ )
        {
          if( mcxData.LanguageList[i].Checked )
          {
            if( indexc == -1 )
              indexc = i;
            if( i == mcxData.SelectedLanguage )
              indexa = i;
          }
        }

        // Falls back from the selected language to the first checked one, then to index 0.
        // Example: SelectedLanguage 2 unchecked, with 1 and 3 checked, gives indexa = 1. With
        // nothing checked, indexa becomes 0, which assumes LanguageList is not empty.
        if( indexa == -1 )
          indexa = indexc;

        if( indexa == -1 )
          indexa = 0;

        string strOut = string.Empty;
        string fontfile = string.Empty;
        string charsfile = string.Empty;

        // lang 0 is always written, for the language chosen above.
        strOut = tab5sp + tab5sp + "<text lang=\"" + (0).ToString() + "\" ";
        strOut += "src=\"AGF_text_"+ mcxData.LanguageList[indexa].Code +".rc\"";

        fontfile = string.Empty;

        if( ( mcxData.LanguageList[indexa].FontFileName != null ) &&
          ( mcxData.LanguageList[indexa].FontFileName != string.Empty ) )
          fontfile = mcxData.LanguageList[indexa].FontFileName;
        else
          fontfile = string.Empty;

        charsfile = string.Empty;

        if( ( mcxData.LanguageList[indexa].DefFileName != null ) &&
          ( mcxData.LanguageList[indexa].DefFileName != string.Empty ) )
          charsfile = mcxData.LanguageList[indexa].DefFileName;
        else
          charsfile = string.Empty;

        // A chars file is added only when a font file is set. "CN" takes a used_chars_file
        // attribute and every other language takes chars_file.
        if( fontfile != string.Empty )
        {
          strOut += " font=\"" + fontfile + "\"";

          if( charsfile != string.Empty )
          {
            if( mcxData.LanguageList[indexa].Code == "CN" )
            {
              strOut += " used_chars_file=\"" + charsfile + "\"";
            }
            else
            {
              strOut += " chars_file=\"" + charsfile + "\"";
            }
          }
        }

        strOut += " />";

        sw.WriteLine( strOut );

        // In multilanguage mode, each checked language is written again as lang i+1, so the lang 0
        // language also appears under its own number. This numbering matches the LANGUAGE_ values
        // in AGF_SetEnv.bat.
        if( mcxData.Multilanguages )
        {
          for(int i = 0; i < mcxData.LanguageList.Count; i++ )
          {
            if( mcxData.LanguageList[i].Checked )
            {
              strOut = tab5sp + tab5sp + "<text lang=\"" + ( i + 1).ToString() + "\" ";
              strOut += "src=\"AGF_text_"+ mcxData.LanguageList[i].Code +".rc\"";

              fontfile = string.Empty;

              if( ( mcxData.LanguageList[i].FontFileName != null ) &&
                ( mcxData.LanguageList[i].FontFileName != string.Empty ) )
                fontfile = mcxData.LanguageList[i].FontFileName;
              else
                fontfile = string.Empty;

              charsfile = string.Empty;

              if( ( mcxData.LanguageList[i].DefFileName != null ) &&
                ( mcxData.LanguageList[i].DefFileName != string.Empty ) )
                charsfile = mcxData.LanguageList[i].DefFileName;
              else
                charsfile = string.Empty;

              if( fontfile != string.Empty )
              {
                strOut += " font=\"" + fontfile + "\"";

                if( charsfile != string.Empty )
                {
                  if( mcxData.LanguageList[i].Code == "CN" )
                  {
                    strOut += " used_chars_file=\"" + charsfile + "\"";
                  }
                  else
                  {
                    strOut += " chars_file=\"" + charsfile + "\"";
                  }
                }
              }

              strOut += " />";

              sw.WriteLine( strOut );
            }
          }
        }

        sw.WriteLine("");
        sw.WriteLine(tab5sp + "</package>");
        sw.WriteLine("");
        sw.WriteLine("</resources>");
      }
    }

    /// <summary>
    /// Any user code not listed leaves the level at 0, and the first match returns immediately.
    /// Example: "EXPERT_W" gives level 3.
    /// </summary>
    private void GetLevelPermissions()
    {
      m_PermissionLevel = 0;

      if( m_PermissionsUserCode == "CUSTOMER" )
      {
        m_PermissionLevel = 1;
        return;
      }

      if( m_PermissionsUserCode == "CUSTOMER_A" )
      {
        m_PermissionLevel = 2;
        return;
      }

      if( m_PermissionsUserCode == "EXPERT_W" )
      {
        m_PermissionLevel = 3;
        return;
      }

      if( m_PermissionsUserCode == "EXPERT_MAX" )
      {
        m_PermissionLevel = 4;
      }
    }

    /// <summary>
    /// Lower levels disable more of the menu. Level 0 also shows labelCodeMissing and disables
    /// btnSaveToC. Level 4 and any level above 4 match none of the branches, so nothing is
    /// disabled.
    /// </summary>
    private void ApplyUserPermissions()
    {
      if( m_PermissionLevel == 0 )
      {
        labelCodeMissing.Visible = true;
        btnSaveToC.Enabled = false;
        newProjectToolStripMenuItem.Enabled = false;
        mergeToolStripMenuItem.Enabled = false;
        ImportToolStripMenuItem.Visible = false;
        mergeXLStoolStripMenuItem.Visible = false;
        toolStripSeparatorXLS.Visible = false;
        toolStripMenuItemInitMenuVar.Visible = false;
      }
      else if( m_PermissionLevel == 1 )
      {
        newProjectToolStripMenuItem.Enabled = false;
        mergeToolStripMenuItem.Enabled = false;
        ImportToolStripMenuItem.Visible = false;
        mergeXLStoolStripMenuItem.Visible = false;
        toolStripSeparatorXLS.Visible = false;
        toolStripMenuItemInitMenuVar.Visible = false;
      }
      else if( m_PermissionLevel == 2 )
      {
        newProjectToolStripMenuItem.Enabled = false;
        ImportToolStripMenuItem.Visible = false;
        mergeXLStoolStripMenuItem.Visible = false;
        toolStripSeparatorXLS.Visible = false;
        toolStripMenuItemInitMenuVar.Visible = false;
      }
      else if( m_PermissionLevel == 3 )
      {
        newProjectToolStripMenuItem.Enabled = false;
        ImportToolStripMenuItem.Visible = false;
        toolStripMenuItemInitMenuVar.Visible = false;
      }


      // Only level 4 can edit the application name. Every other level, including values above 4,
      // makes it read-only.
      if( m_PermissionLevel == 4 )
      {
        textBoxAppName.ReadOnly = false;
      }
      else
      {
        textBoxAppName.ReadOnly = true;
      }
    }
  }
}
