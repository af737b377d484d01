/*
 * Pairs a street type with a template that is read-only after construction. The one-argument
 * constructor uses StreetTemplateArray.templateNone.
 */
using UnityEngine;

public struct StreetInformation {
	private StreetType type;
	private StreetTemplate template;

	public StreetInformation(StreetType streetType) {
		type = streetType;
		template = StreetTemplateArray.templateNone;
	}

	public StreetInformation(StreetType streetType, StreetTemplate streetTemplate) {
		type = streetType;
		template = streetTemplate;
	}

	public StreetType Type {
		get {
			return type;	
		}
	}

	public StreetTemplate Template {
		get {
			return template;
		}
	}
}
