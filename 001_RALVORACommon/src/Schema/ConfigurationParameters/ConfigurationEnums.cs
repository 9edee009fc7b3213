namespace RALVORA.Common.Schema.ConfigurationParameters {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    public enum PressureUnit {
        
        /// <remarks/>
        bar,
        
        /// <remarks/>
        kPa,
        
        /// <remarks/>
        psi,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    public enum SimulationConfiguration {
        
        /// <remarks/>
        OnColumnTCD,
        
        /// <remarks/>
        SSLFID,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    public enum AutosamplerType {
        
        /// <remarks/>
        CP8400,
        
        /// <remarks/>
        CP8410,
        
        /// <remarks/>
        None,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    public enum InjectorType {
        
        /// <remarks/>
        None = 0,
        
        /// <remarks/>
        SSL = 1,
        
        /// <remarks/>
        OnColumn = 2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    public enum InjectorEFCType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Type21,
        
        /// <remarks/>
        Type22,
        
        /// <remarks/>
        Type23,
        
        /// <remarks/>
        Type24,
        
        /// <remarks/>
        Type25,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    public enum OutletPressure {
        
        /// <remarks/>
        Atm,
        
        /// <remarks/>
        Vacuum,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    public enum CarrierGasType {
        
        /// <remarks/>
        Ar,
        
        /// <remarks/>
        H2,
        
        /// <remarks/>
        He,
        
        /// <remarks/>
        N2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    public enum ColumnModeType {
        
        /// <remarks/>
        RapidMS,
        
        /// <remarks/>
        Standard,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    public enum DetectorType {
        
        /// <remarks/>
        FID,
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        TCD,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    public enum DetectorEFCType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Type11,
        
        /// <remarks/>
        Type12,
        
        /// <remarks/>
        Type13,
        
        /// <remarks/>
        Type14,
        
        /// <remarks/>
        Type15,
        
        /// <remarks/>
        Type16,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    public enum MakeupGasType {
        
        /// <remarks/>
        He,
        
        /// <remarks/>
        N2,
        
        /// <remarks/>
        Ar,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    public enum DiagnosticChannelType {
        
        /// <remarks/>
        InjectorPressure,
        
        /// <remarks/>
        InjectorTotalFlow,
        
        /// <remarks/>
        OvenTemperature,
    }
}
